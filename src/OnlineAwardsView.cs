using UnityEngine;
using NetProtocol;
using PrireLin.Managers;

/// <summary>
/// Online reward part of the daily activity panel (DailyAwards/OnlineAwards_beat1): ActivityManager
/// hands it the new state when the online reward record arrives; the button is on while a reward
/// can be taken, and takes the first one that can (DailyActivityCommand's TAKE_ONLINE_ITEM).
/// </summary>
public class OnlineAwardsView : UIViewBase, IViewDataUpdate
{
    public UIButton btnGetReward;

    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnGetReward).onClick = OnClickGetReward;
        UpdateData();
    }

    public bool UpdateData(params object[] args)
    {
        btnGetReward.isEnabled = ManagerTemplate<ActivityManager>.instance.CanGetOnlineReward;
        return true;
    }

    void OnClickGetReward(GameObject go)
    {
        foreach (OnlineRewardInfo reward in ManagerTemplate<ActivityManager>.instance.OnlineActivityData.reward)
        {
            if (reward.status == 1)
            {
                OnlineRewardGetReq req = new OnlineRewardGetReq();
                req.id = reward.id;
                PureMVC.Patterns.Facade.Instance.SendNotification(DailyActivityCommand.NAME, req, DailyActivityNotes.TAKE_ONLINE_ITEM);
                return;
            }
        }
    }
}
