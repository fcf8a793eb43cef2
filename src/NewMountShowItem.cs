/*
 * A single row in the mount list. SetInfo fills the row from a mount config and the player's
 * level. Clicking the row records that config as MountManager's chosen mount, broadcasts
 * MOUNT_EQUIP_REFRESH and turns on the row's toggle. SetInfo has to run before a click, because
 * the click handler stores whatever _cfg holds.
 */
using UnityEngine;
using Config;
using NetProtocol;
using PrireLin.Managers;
using PureMVC.Patterns;

public class NewMountShowItem : MonoBehaviour {


    public UIButton nButton;
    public UISprite nBackSp;
    public GameObject nArrow;
    public UILabel nLockLvtext;

    /// <summary>
    /// Holds the config from the last SetInfo call that had non-null arguments. It stays null
    /// before that call, and a click would then store null as the chosen mount.
    /// </summary>
    private  Config.Mountcfg _cfg;

  

    void Start()
    {
        
       Pool.GetComponent<UIEventListener>(nButton).onClick = nClickMount;
    }


    void nClickMount(GameObject go)
    {
       
        // The choice is stored before the notification goes out, so anything handling
        // MOUNT_EQUIP_REFRESH already sees the new ChoiceMount.
        ManagerTemplate<MountManager>.instance.ChoiceMount = _cfg;
       Facade.Instance.SendNotification("MOUNT_EQUIP_REFRESH");
        nButton.GetComponent<UIToggle>().value = true;
    }


    public void SetInfo(NetProtocol.MountGetResp resp, Config.Mountcfg cfg)
    {
        // If either argument is null, the method returns and the row keeps whatever it showed
        // before.
        if (resp == null || cfg == null)
        {
            return;
        }
        nBackSp.spriteName = cfg.mountShowIco;
        nButton.normalSprite = cfg.mountShowIco;

        _cfg = cfg;


        Config.Mountsoulcfg CurMountSoulcfg = ManagerTemplate<MountManager>.instance.GetMountSoulCfg(cfg);

        if (CurMountSoulcfg != null)
        {
            // The row counts as unlocked when the player's level reaches openLv. For example, with
            // openLv 30 a level-30 player gets the overlay hidden and the label cleared, while a
            // level-29 player gets the overlay and "30" followed by the unlock suffix.
            if (PlayerManager.me.lv >= CurMountSoulcfg.openLv)
            {
                nBackSp.gameObject.SetActive(false);
                nLockLvtext.text = string.Empty;


            }
            else
            {

                nBackSp.gameObject.SetActive(true);
                if (CurMountSoulcfg != null)
                {
                    nLockLvtext.text = CurMountSoulcfg.openLv.ToString() + "级开放";
                }

            }
        }
        else
        {

            // With no soul config the row is disabled and the lock overlay is shown.
            nButton.isEnabled = false;
            nBackSp.gameObject.SetActive(true);
            if (CurMountSoulcfg != null)
            {
                nLockLvtext.text = CurMountSoulcfg.openLv.ToString() + "级开放";
            }
        }


        // A nextId of 0 marks the end of the mount chain, so the arrow appears only when a further
        // mount exists.
        if (ManagerTemplate<MountManager>.instance.GetMountCfg(cfg.id).nextId == 0)
        {
            nArrow.SetActive(false);
        }
        else
        {
            nArrow.SetActive(true);
        }

        // This brings back the toggle on the row that matches the current choice. It only switches
        // toggles on, never off.
        if (ManagerTemplate<MountManager>.instance.ChoiceMount != null)
        {
            if (ManagerTemplate<MountManager>.instance.ChoiceMount.id == cfg.id)
            {
                nButton.GetComponent<UIToggle>().value = true;
            }

        }


    }
}
