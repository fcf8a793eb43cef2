/*
 * Daily-task panel that shows remaining rings, bought extra attempts with their price, and
 * per-tier one-click finish costs, and sends purchase or finish requests as PureMVC notifications.
 * Every number comes from the TaskManager singleton, so UpdatePanel must run again after those
 * counts change for the labels to match. _Init wires the buttons once, binding each award button
 * to its tier's VIP level and times value, then fills the labels. Award clicks check VIP level,
 * remaining rings and money before requesting a finish; the add button checks the purchase cap and
 * bound gold before requesting a purchase.
 */
using Config;
using Common.Manager;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;

public class DailyTaskView : Panel
{
    /// <summary>
    /// Buys one more batch of daily rings; handled by OnAddTimes.
    /// </summary>
    public UIButton AddTimes;
    public UIButton AcceptTask;
    /// <summary>
    /// Matched by index with TaskManager.VipValues and TimesValues, so each entry needs a value at
    /// the same index in both.
    /// </summary>
    public List<UIButton> btnAwards;
    /// <summary>
    /// One cost display per finish tier, indexed like btnAwards and filled by UpdatePanel.
    /// </summary>
    public List<UITable> finishCost;
    public List<UISprite> finishVip;
    public UIButton closeButton;
    public UILabel buyTimes;
    public UILabel cost;
    public UILabel process;
    public UILabel extraTimes;
    /// <summary>
    /// Currency icons for the first tier's cost; UpdatePanel shows exactly one of this pair.
    /// </summary>
    public UISprite doubleCostYuanbao;
    public UISprite doubleCostBYuanbao;
    public UISprite icon;

    // Use this for initialization
    protected override void _Init()
    {
        Pool.GetComponent<UIEventListener>(AddTimes).onClick = OnAddTimes;
        // The VIP and times values are read here and passed by value into the returned closure, so
        // later changes to those manager lists do not reach buttons already bound.
        for (int i = 0; i < btnAwards.Count; i++)
        {
            Pool.GetComponent<UIEventListener>(btnAwards[i]).onClick = OnClickAward(ManagerTemplate<TaskManager>.instance.VipValues[i], ManagerTemplate<TaskManager>.instance.TimesValues[i]);
        }
        Pool.GetComponent<UIEventListener>(closeButton).onClick = OnClose;
        UpdatePanel();
    }

    /// <summary>
    /// Picks the price row for the next purchase: with 2 of 5 bought it reads row 3, and once all 5
    /// are bought it reads row 5, so the lookup stays on the last row instead of going past it.
    /// </summary>
    Config.DailyTaskCount GetDailyCount()
    {
        DailyTaskCount dailyCount;
        if (ManagerTemplate<TaskManager>.instance.DailyTaskMaxBuyTimes == ManagerTemplate<TaskManager>.instance.HasBuyDailyCount)
        {
            dailyCount = ManagerTemplate<TaskManager>.instance.GetDailyTaskCount(ManagerTemplate<TaskManager>.instance.DailyTaskMaxBuyTimes);
        }
        else
        {
            dailyCount = ManagerTemplate<TaskManager>.instance.GetDailyTaskCount(ManagerTemplate<TaskManager>.instance.HasBuyDailyCount + 1);
        }
        
        return dailyCount;
    }

    void OnClose(GameObject go)
    {
        // Closes by sending the same notification used to show the panel, not by closing it
        // directly.
        Facade.Instance.SendNotification("SHOW_DAILY_TASK_PANEL");
    }

    /// <summary>
    /// Builds the click handler for one finish tier; minVip is the lowest VIP level allowed to use
    /// it and awardTimes is sent with the finish request.
    /// </summary>
    UIEventListener.VoidDelegate OnClickAward(int minVip, int awardTimes)
    {
        return (e) => {
            int vip = PlayerManager.me.vip;
            if (vip < minVip)
            {
                // Too low a VIP level opens a dialog whose confirm opens the VIP panel and whose
                // back action reopens this panel.
                VipPriDialog.DialoShowInfo info = new VipPriDialog.DialoShowInfo();
                VipPriDialog.Show(
                    info.Tips1("[b][fff600]vip等级不足，无法一键完成").ConfirmLabel("查看特权").CancelLabel("取消").
                        Tips2("[ffe4ad]升级到VIP" + minVip + "可一键完成")
                        .OnConfirm(() => { Facade.Instance.SendNotification("vip_show_panels"); })
                        .OnBack(() => { Facade.Instance.SendNotification("SHOW_DAILY_TASK_PANEL"); })
                        );
                return;
            }

            // Prefers the cost row for the player's own VIP level and falls back to the row for
            // the tier's minimum level when none exists.
            DailyTaskFinish finish = ManagerTemplate<TaskManager>.instance.GetDailyTaskFinish(vip, awardTimes);
            if (finish == null)
            {
                finish = ManagerTemplate<TaskManager>.instance.GetDailyTaskFinish(minVip, awardTimes);
            }
            // With no rings left there is nothing to finish, so a tip is shown instead of a
            // request.
            if (ManagerTemplate<TaskManager>.instance.DailyTaskCounts == 0)
            {
                TipsManager.ShowTip(3131);
                return;
            }

            // The price covers every remaining ring, e.g. costValue 20 with 7 rings left gives
            // 140.
            int cost = finish.costValue * ManagerTemplate<TaskManager>.instance.DailyTaskCounts;
            int hasMoney = ManagerTemplate<PlayerManager>.instance.GetPlayerMoney(finish.costCurrency);
            if (cost <= hasMoney)
            {
                // Money is only checked here; the finish itself is requested from TaskCommand with
                // the tier's times value.
                Facade.Instance.SendNotification(TaskCommand.NAME, awardTimes, "ONE_KEY_FINISH_REQ");
            }
            else
            {
                // Only a gold shortfall gets the recharge dialog; any other currency shows a plain
                // tip.
                if (finish.costCurrency != "gold")
                {
                    TipsManager.ShowTip(261);
                    return;
                }

                VipPriDialog.DialoShowInfo info = new VipPriDialog.DialoShowInfo();
                VipPriDialog.Show(
                    info.Tips1("[b][fff600]元宝不足，无法一键完成")
                        .Tips2("[ffe4ad]完成剩余" + ManagerTemplate<TaskManager>.instance.DailyTaskCounts + "环日常任务,需要" + cost + "元宝[-]")
                        .ConfirmLabel("充值")
                        .CancelLabel("取消")
                        .OnConfirm(()=> { Facade.Instance.SendNotification("recharge_show_panel"); })
                        .OnBack(() => { Facade.Instance.SendNotification("SHOW_DAILY_TASK_PANEL"); })
                    );
            }
        };
    }

    void OnAddTimes(GameObject go)
    {
        DailyTaskCount count = GetDailyCount();
        // The price row is fetched before this cap check, which is why GetDailyCount clamps to the
        // last row.
        if (ManagerTemplate<TaskManager>.instance.DailyTaskMaxBuyTimes == ManagerTemplate<TaskManager>.instance.HasBuyDailyCount)
        {
            TipsManager.ShowTip("今天购买次数已用完");
            return;
        }
        // Only bound gold is compared with the row's price.
        if (PlayerManager.me.bind_gold < count.costValue)
        {
            TipsManager.ShowTip(2321, new string[] { "绑定元宝" });
            return;
        }
        // The request carries the number of the purchase being made, e.g. 3 after two earlier
        // purchases.
        Facade.Instance.SendNotification(TaskCommand.NAME, ManagerTemplate<TaskManager>.instance.HasBuyDailyCount + 1, "ADD_DAILY_TASK_TIMES_REQ");
    }
    internal void UpdatePanel()
    {
        // Progress counts rings already done: a maximum of 20 with 7 left shows 13.
        process.text = "[b][ff0000]当前进度:[-][fff600]" + (ManagerTemplate<TaskManager>.instance.MaxDailyTaskCounts - ManagerTemplate<TaskManager>.instance.DailyTaskCounts) + "环[-]";
        extraTimes.text = "[b]今日还可完成日常" + ManagerTemplate<TaskManager>.instance.DailyTaskCounts + "环";
        int remainTimes = ManagerTemplate<TaskManager>.instance.DailyTaskMaxBuyTimes - ManagerTemplate<TaskManager>.instance.HasBuyDailyCount;
        buyTimes.text = "[b][00ff12]可购买次数:[ff0000]" + remainTimes + "[-]环[-]";
        DailyTaskCount dailyTask = GetDailyCount();
        cost.text = dailyTask.costValue.ToString();
        // Takes the first task whose config type is the daily task; the icon stays hidden when
        // none exists or its status is 4.
        TaskInfo info =  ManagerTemplate<TaskManager>.instance.TaskList.Find(e=> 
        {
            Taskcfg cfg = ManagerTemplate<TaskManager>.instance.GetTaskDetail(e.tid);
            return cfg.type == (int)TaskType.daliyTask;

        }) ;
        icon.gameObject.SetActive(info != null && info.status != 4);
        int vip = PlayerManager.me.vip;
        int f = 0;
        // Each tier's label shows remaining rings times that tier's per-ring cost, using the same
        // VIP fallback as OnClickAward.
        for (; f < finishCost.Count; f++)
        {
            UILabel text = finishCost[f].GetComponentInChildren<UILabel>();
            DailyTaskFinish dailyFinishTask = ManagerTemplate<TaskManager>.instance.GetDailyTaskFinish(vip, ManagerTemplate<TaskManager>.instance.TimesValues[f]);
            if (dailyFinishTask == null)
            {
                dailyFinishTask = ManagerTemplate<TaskManager>.instance.GetDailyTaskFinish(ManagerTemplate<TaskManager>.instance.VipValues[f], ManagerTemplate<TaskManager>.instance.TimesValues[f]);
            }
            text.text = "总花费:" + ManagerTemplate<TaskManager>.instance.DailyTaskCounts * dailyFinishTask.costValue;
            // The currency icons follow the first tier only.
            if (f == 0)
            {
                bool isBindGold = dailyFinishTask.costCurrency == "bind_gold";
                doubleCostYuanbao.gameObject.SetActive(!isBindGold);
                doubleCostBYuanbao.gameObject.SetActive(isBindGold);
            }
        }
        // Without a daily task the accept button keeps its earlier label and click handler.
        if (info == null)
        {
            return;
        }
        UILabel tempLabel = AcceptTask.GetComponentInChildren<UILabel>();
        // Statuses other than these three leave the label text as it was.
        switch (info.status) 
        {
            case (byte)TaskState.accepted:
                {
                    tempLabel.text = "[b]接受任务";
                    break;
                }
            case (byte)TaskState.unfinished:
                {
                    tempLabel.text = "[b]继续任务";
                    
                    break;
                }
            case (byte)TaskState.finished:
                {
                    tempLabel.text = "[b]领取奖励";
                    break;
                }
        }
        // Rebinding on every update makes the click open the dialog for the task found in this
        // update.
        Pool.GetComponent<UIEventListener>(AcceptTask).onClick = Pool.GetComponent<UIEventListener>(AcceptTask).onClick = (e) =>
            {
                Facade.Instance.SendNotification("SHOW_TASK_DIALOG", info);
            };
    }
}
