/*
 * Shows the continuous-recharge rebate tab. The pay button raises the "recharge_show_panel"
 * notification, and the info button shows a tip with the activity's description. OnUpdatePanel
 * copies the manager's current continueRechargeResp into the day, percentage, money and date
 * labels.
 */
using System;
using NetProtocol;
using Config;
using PureMVC.Patterns;
using UnityEngine;

public class RechargeRebate : NewActivityChild
{
    public UILabel CurrDayLab;
    public UILabel CurrRebateRateLab;
    public UILabel MaxDayLab;
    public UILabel MaxRebateRateLab;
    public UILabel GoldLab;
    public UILabel ActivityDateLab;
    public UIButton findDescBtn;
    public UIButton PayBtn;

    GetContinueRechargeResp resp; // 返利数据

    void Start()
    {
        Pool.GetComponent<UIEventListener>(PayBtn).onClick = gameObj => Facade.Instance.SendNotification("recharge_show_panel");
        Pool.GetComponent<UIEventListener>(findDescBtn).onClick = OnShowTip;
    }

    

    void OnShowTip(GameObject go)
    {
        // Looks up the description by the activity_id of the last response shown, so OnUpdatePanel
        // must have set resp first. "~n" markers in the text become real line breaks.
        RechargeConsumeActivityConfig cfg = ManagerTemplate<NewActivityManager>.instance.rechargeConsumeActivityTBL.data.Find(e => (e.id == resp.activity_id));
        string str = cfg.desc.Replace("~n", "\n");
        TextTip.show("[00ff00]详细信息[-]\n\n" + str, go.transform, go.transform.position, false); 
    }

    protected override void OnUpdatePanel()
    {
        // Afterwards resp always refers to the manager's current response, which the labels below
        // are read from.
        if (resp != ManagerTemplate<NewActivityManager>.instance.continueRechargeResp)
        {
            resp = ManagerTemplate<NewActivityManager>.instance.continueRechargeResp;
        }

        CurrDayLab.text = resp.current_day.ToString();
        CurrRebateRateLab.text = resp.current_percent + "%";
        MaxDayLab.text = resp.max_day.ToString();
        MaxRebateRateLab.text = resp.max_percent + "%";
        GoldLab.text = resp.recharge_money.ToString();
        ActivityDateLab.text = "活动时间：" +
            ManagerTemplate<TimeManager>.instance.GetDateMD(resp.start_time) + "~" +
            ManagerTemplate<TimeManager>.instance.GetDateMD(resp.end_time);
    }
}
