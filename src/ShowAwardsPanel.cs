using System;
using System.Collections.Generic;
using Config;
using PrireLin.Managers;

/// <summary>
/// Reward preview of one login day (UI/Prefab/DailyActivity/DailyAwards/ShowAwardsPanel): the day's
/// rewards in the reward slots; the take button is on when the day can be taken and runs
/// getAwardsAction (set by the day card), then closes.
/// </summary>
public class ShowAwardsPanel : TakeRewardActivityView
{
    public Action getAwardsAction;

    private List<InvGameItem> rewardlist = new List<InvGameItem>();

    public void BuildLoginRewards(List<RewardGoods> rewardGoods, bool canGet)
    {
        rewardlist.Clear();
        foreach (RewardGoods g in rewardGoods)
        {
            rewardlist.Add(new InvGameItem(g.goodsId, 0, (short)g.number));
        }
        btnGetReward.isEnabled = canGet;
        FillRewardList(rewardlist);
    }

    protected override void _SubInit()
    {
        FillRewardList(rewardlist);
    }

    protected override void _ClosePanel()
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/DailyActivity/DailyAwards/ShowAwardsPanel");
    }

    protected override void _GetReward()
    {
        if (getAwardsAction != null)
        {
            getAwardsAction();
        }
        _ClosePanel();
    }
}
