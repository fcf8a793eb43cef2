/*
 * Shows one entry in the wear list. SetInfo sets the icon and name, greys and locks the entry when
 * active_status is 0, and selects its toggle if its config is the shared choice. A click stores
 * its config as ChoiceRareWear and sends RARE_WEAR_CLICK_ITEM. Shine turns the highlight sprite on
 * or off from ShowRedPointForLoard.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using NetProtocol;
using Config;

public class RareWearListItem : MonoBehaviour
{
    public UIButton nItemBt;
    public UISprite nItemSp;
    public UISprite nGraySp;
    public UITexture nGrayBgTex;
    public UISprite nLockSp;
    public UISprite nShineSp;
    public UILabel nNametxt;

    private GodEquipData mCfgInfo;
    private GodArmorInfo mRespInfo;

    void Start()
    {
        Pool.GetComponent<UIEventListener>(nItemBt).onClick = ClickBt;
    }

    void ClickBt(GameObject go)
    {
        CrossServiceBattleManager.instance.ChoiceRareWear = mCfgInfo;
        Facade.Instance.SendNotification("RARE_WEAR_CLICK_ITEM");
    }

    public void SetInfo(GodEquipData cfg, GodArmorInfo resp,bool isOver)
    {
        mCfgInfo = cfg;
        mRespInfo = resp;
        nItemSp.spriteName = cfg.icoImage;
        nGraySp.spriteName = cfg.icoImage;
        nNametxt.text = cfg.name;

        nGraySp.gameObject.SetActive(resp.active_status == 0);
        nGrayBgTex.gameObject.SetActive(resp.active_status == 0);
        nLockSp.gameObject.SetActive(resp.active_status == 0);

        if (CrossServiceBattleManager.instance.ChoiceRareWear != null &&
            CrossServiceBattleManager.instance.ChoiceRareWear.id == cfg.id)
        {
            // The toggle is only ever set to true here, never cleared.
            nItemBt.GetComponent<UIToggle>().value = true;
        }
    }

    public void Shine()
    {
        // Shine does nothing until SetInfo has stored both the config and the response.
        if(mRespInfo != null && mCfgInfo != null)
        {
            nShineSp.gameObject.SetActive(CrossServiceBattleManager.instance.ShowRedPointForLoard(mRespInfo, mCfgInfo));
        }
    }

}
