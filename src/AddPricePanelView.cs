/*
 * Lets a guild choose a bid for a manor as a fraction of its current guild fund, then submits it.
 * OnEnable copies the fund into CurGuildCoin, resets the slider to zero and refreshes the label.
 * The step buttons and the slider callback then move the fraction and redraw the price through
 * UpdatePrice. SetData, called from ApplyAreaItem, stores the target manorID and shows the map
 * name. Confirm checks the stage and the amount, sends APPLY_AREA_FIGHT to GuildCommand and hides
 * the panel.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;
using Config;
using UnityEngine;


public class AddPricePanelView : UIViewBase
{
    public UIButton BtnComfirm;
    public UIButton BtnNext;
    public UIButton BtnPre;
    public UIButton BtnClose;
    public UILabel txtPrice;
    public UILabel txtName;
    public UILabel txtCurFund;
    public UISlider SliderPrice;
    int manorID = 0;
    /// <summary>
    /// The fund is copied only when the panel is enabled, and all price maths uses this copy. A
    /// fund change while the panel is open is not seen until it is enabled again.
    /// </summary>
    long CurGuildCoin = 0;

    void Awake()
    {
        Pool.GetComponent<UIEventListener>(BtnComfirm).onClick = OnClickConfirm;
        Pool.GetComponent<UIEventListener>(BtnNext).onClick = OnClickNext;
        Pool.GetComponent<UIEventListener>(BtnPre).onClick = OnClickPre;
        Pool.GetComponent<UIEventListener>(BtnClose).onClick = OnClickClose;
    }

    void OnEnable()
    {
        CurGuildCoin = ManagerTemplate<GuildManager>.instance.guildInfo.cur_fund_value;
        if (SliderPrice != null)
        {
            SliderPrice.value = 0;
            UpdatePrice();
        }
        txtCurFund.text = CurGuildCoin.ToString() +"帮会资金";
    }

    void OnClickClose(GameObject go)
    {
        gameObject.SetActive(false);
    }

    void OnClickPre(GameObject go)
    {
        if (CurGuildCoin == 0)
        {
            SliderPrice.value = 0;
            TipsManager.ShowOTTip("guild_no_fund");
            return;
        }
        // Steps down by 0.1 and clamps at zero, so 0.05 becomes 0 rather than -0.05.
        if(SliderPrice.value >0.1f)
        {
            SliderPrice.value -= 0.1f;
        }
        else
        {
            SliderPrice.value = 0;
        }
        UpdatePrice();
    }

    void OnClickNext(GameObject go)
    {
        if (CurGuildCoin == 0)
        {
            SliderPrice.value = 0;
            TipsManager.ShowOTTip("guild_no_fund");
            return;
        }
        // Mirrors the step-down: it adds 0.1 and clamps at 1, so 0.95 becomes 1.
        if (SliderPrice.value < 0.9f)
        {
            SliderPrice.value += 0.1f;
        }
        else
        {
            SliderPrice.value = 1;
        }
        UpdatePrice();
    }

    void OnClickConfirm(GameObject go)
    {
        // Bids are accepted only in stage 1, the value GuildFightStage names STAGE_APPLY.
        if (ManagerTemplate<GuildManager>.instance.manorStageInfo.stage != 1)
        {
            TipsManager.ShowOTTip("guild_apply_time_error");
            return;
        }
        // The bid is the fund times the slider, truncated: 1000 fund with the slider at 0.25 bids
        // 250, and any bid that truncates to 0 is refused.
        if ((int)(CurGuildCoin * SliderPrice.value) <= 0)
        {
            TipsManager.ShowOTTip("guild_add_price_error");
            return;
        }
        ApplyFightAreaObj data = new ApplyFightAreaObj();
        data.price = (int)(CurGuildCoin * SliderPrice.value);
        data.manorID = manorID;
        Facade.Instance.SendNotification(GuildCommand.NAME, data, "APPLY_AREA_FIGHT");
        this.OnClickClose(null);
    }

    public void OnSliderChange()
    {
        if (CurGuildCoin == 0)
        {
            SliderPrice.value = 0;
            TipsManager.ShowOTTip("guild_no_fund");
        }
        UpdatePrice();
    }

    void UpdatePrice()
    {
        txtPrice.text = ((long)(CurGuildCoin * SliderPrice.value)).ToString() + "帮会资金";
    }

    public void SetData(ManorInfo manorInfo)
    {
        manorID = manorInfo.manor_id;
        GuildAreaInfo gaInfo = ManagerTemplate<GuildManager>.instance.GetGuildAreaInfo(manorInfo.manor_id);
        SceneTemplate scene = ManagerTemplate<MapSceneManager>.instance.getMapInfo(gaInfo.sceneId);
        txtName.text = scene.sceneName;
    }
}
