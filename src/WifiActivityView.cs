/*
 * Shows the Wi-Fi activity reward panel. On init it lists rewards from ActivityManager and
 * subscribes to the reward-success event, which closes the panel. The claim button sends its
 * notification only on Wi-Fi.
 */
using UnityEngine;
using System.Collections.Generic;
using NetProtocol;
using PrireLin.Managers;
using PureMVC.Patterns;

public class WifiActivityView : TakeRewardActivityView
{
    public UILabel txtGetActivityHint;
    public GameObject RewardList;


    /// <summary>
    /// The listener added here is removed again in _Dispose.
    /// </summary>
    protected override void _SubInit()
    {
        EventManager.instance.AddEventListener(ActivityManager.instance, "GET_ACTIVITY_WIFI_REWARD_SUC", OnGetRewardSuc);
        CheckOnlineRewardStatus();
    }

    private void OnGetRewardSuc(params object[] args)
    { 
        _ClosePanel();
    }

    protected override void _ClosePanel()
    { 
        UIManager.instance.CloseUIPanel( "UI/Prefab/Activity/WifiActivityPanel" );
    }

    protected override void _GetReward()
    {
        // 判断网络是否符合条件
        if (SDKManager.instance.SDKWifi.IsWifi)
            Facade.Instance.SendNotification(ActivityCommand.NAME, null, "ACTIVITY_GET_WIFI_REWARD");
        else
            // 非Wifi环境下不允许领取
            TipsManager.ShowTip(358);
    }

    /// <summary>
    /// With activity data, each reward's g and n become an item (n cast to short) and the claim
    /// button is enabled. Without data, an empty list clears the grid, the button is disabled and
    /// the hint label is set.
    /// </summary>
    public void CheckOnlineRewardStatus()
    {
        List<InvGameItem> rewardlist = new List<InvGameItem>();
        if (ActivityManager.instance.WifiActivityData != null)
        {
            List<NetProtocol.Gnb> resplist = new List<NetProtocol.Gnb>(ActivityManager.instance.WifiActivityData.reward);
            foreach (NetProtocol.Gnb b in resplist)
            {
                InvGameItem GI = new InvGameItem(b.g, 0, (short)b.n);
                rewardlist.Add(GI);
            }
            FillRewardList(rewardlist);
            btnGetReward.isEnabled = true;
        }
        else
        {
            FillRewardList(rewardlist);
            btnGetReward.isEnabled = false;
            txtGetActivityHint.text = "明天再来";
        }
    }

    protected override void _Dispose()
    {
        EventManager.instance.RemoveEventListener(ActivityManager.instance, "GET_ACTIVITY_WIFI_REWARD_SUC", OnGetRewardSuc);
    }
}
