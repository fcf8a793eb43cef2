/*
 * One cell in the daily activity list, built from an ActivityWelfareConfig, with an icon, time
 * text, lock state and a button that opens the configured panel. Start wires the button, and
 * SetInfo stores the config that the click handler later reads.
 */
using UnityEngine;
using NetProtocol;
using Config;
using JaldeLio;
using JaldeLio.Table;
using Game.UI;
using JaldeLio.Manager;

/// <summary>
/// 日常活动cell
/// </summary>
public class Page3DailyActivityItem : MonoBehaviour
{
    public UIButton nButton;
    public UILabel nTimeLabel;
    public UILabel nLockDesLabel;
    public UITexture nTexture;
    public UITexture nFakeTexture;
    private ActivityWelfareConfig cfginfo;
    void Start()
    {
        Pool.GetComponent<UIEventListener>(nButton).onClick = GotoThisPlace;
    }
    void GotoThisPlace(GameObject go)
    {
        // A click before SetInfo does nothing. Afterwards the target panel gets a CloseParam
        // pointing back to DailyActivityPanel with funEx "2".
        if (cfginfo != null)
        {
            CloseParam cp = new CloseParam();
            cp.name = "UI/Prefab/DailyActivity/DailyActivityPanel";
            cp.funEx = "2";

            ManagerTemplate<UIManager>.instance.ShowUIPanel(cfginfo.address.ui, true, cfginfo.address.funx, 0, cp);

        }
    }

    public void SetInfo(ActivityWelfareConfig cfg)
    {
        if (cfg == null) return;
        cfginfo = cfg;
        nLockDesLabel.text = string.Empty;
        // A funId of 0 counts as always open. A locked cell disables the button, shows the overlay
        // texture and writes cfg.des.
        if (ManagerTemplate<PlayerManager>.instance.isOpenUI(cfg.funId) || cfg.funId == 0)
        {
            nButton.isEnabled = true;
            nFakeTexture.gameObject.SetActive(false);
        }
        else
        {
            nButton.isEnabled = false;
            nFakeTexture.gameObject.SetActive(true);
            nLockDesLabel.text = cfg.des;
        }

        string path = "UI/Texture/BGTexture/" + cfg.icon;
        // Resources.Load returns null for a missing icon, which leaves both textures empty.
        Texture icon = UnityEngine.Resources.Load(path) as Texture;
        nTexture.mainTexture = icon;
        nFakeTexture.mainTexture = icon;


        nTimeLabel.text = ManagerTemplate<ActivityManager>.instance.GetDateForActivity(cfg); 
        // Any time text also shows the overlay, even on an unlocked cell.
        if (nTimeLabel.text != string.Empty)
        {
            nFakeTexture.gameObject.SetActive(true);
        }
        
    }
}
