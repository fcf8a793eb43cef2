/*
 * One selectable weapon entry in the refresh list. Clicking it stores its config in the manager's
 * ChoiceRareWeaponRefresh and raises RARE_WEAPON_REFRESH_CLICK_ITEM, which the mediator turns into
 * an update of the detail view.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using NetProtocol;
using Config;

public class RareWeaponRefreshListItem : MonoBehaviour 
{
    public UIButton nItemBt;

    public TextureAssetLoader nItemSp;
    public TextureAssetLoader nGraySp;
    public UISprite nLockSp;
    public UILabel nNametxt;
    public UISprite nShineSp;
    public UILabel nMaxLvtxt;
    public UITexture nGrayBgTex;

    RefreshGodWeaponDataCfg mCfgInfo;
    GodWeaponPracInfo mRespInfo;

    void Start()
    {
        UIEventListener.Get(nItemBt.gameObject).onClick = ClickBt;
    }

    private void ClickBt(GameObject go)
    {
        ManagerTemplate<CrossServiceBattleManager>.instance.ChoiceRareWeaponRefresh = mCfgInfo;
        Facade.Instance.SendNotification(RareWeaponNotes.RARE_WEAPON_REFRESH_CLICK_ITEM);
    }

    public void SetInfo(RefreshGodWeaponDataCfg cfg, GodWeaponPracInfo resp)
    {
        mCfgInfo = cfg;
        mRespInfo = resp;

        nItemSp.SetAsset(cfg.leftPic);
        // State 0 greys the icon and shows the lock and grey background; state 2 shows the
        // max-level label.
        nItemSp.GetComponent<GrayItem>().playGray((resp.state == 0));

        nNametxt.text = cfg.name;
        nMaxLvtxt.gameObject.SetActive(resp.state == 2);
        nGrayBgTex.gameObject.SetActive(resp.state == 0);
        nLockSp.gameObject.SetActive(resp.state == 0);

        // Turns the toggle on when this entry's config id matches the stored choice; an entry that
        // does not match is left unchanged.
        if(ManagerTemplate<CrossServiceBattleManager>.instance.ChoiceRareWeaponRefresh != null &&
            ManagerTemplate<CrossServiceBattleManager>.instance.ChoiceRareWeaponRefresh.id == cfg.id)
        {
            nItemBt.GetComponent<UIToggle>().value = true;
        }
    }
}
