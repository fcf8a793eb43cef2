using UnityEngine;
using PrireLin.Managers;

/// <summary>
/// Online reward part of the daily activity panel (DailyAwards/OnlineAwards_beat1): ActivityManager
/// hands it the new state when the online reward record arrives; the button is on while a reward
/// can be taken.
/// </summary>
public class OnlineAwardsView : UIViewBase, IViewDataUpdate
{
    public UIButton btnGetReward;

    public bool UpdateData(params object[] args)
    {
        btnGetReward.isEnabled = ManagerTemplate<ActivityManager>.instance.CanGetOnlineReward;
        return true;
    }
}
