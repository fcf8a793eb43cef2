/*
 * Handles the network side of activities. OnRegister subscribes four protocol handlers on
 * ProtocolManager, and OnRemove unsubscribes the same four, so each pair must be kept in step.
 * Rank data and online reward success go out as PureMVC notifications. The wifi result goes out as
 * an EventManager event, and the grow-gift response is stored on NewActivityManager and pushed to
 * an open panel. The request methods that send go through ProtocolManager, except reqNewReward,
 * which uses SocketManager.
 */
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;

public class ActivityProxy : Proxy
{
    /// <summary>
    /// Static and assignable rather than const; ActivityModule removes the proxy by this value, so
    /// it must equal what the constructor passes to base.
    /// </summary>
    public static string NAME = "ActivityProxy";

    public ActivityProxy() : base(ActivityProxy.NAME)
    {

    }

    public override void OnRegister()
    {
        ProtocolManager.instance.AddProtocolListener((int)Protocol.C_S_ActiveRankDataReq, _OnActiveGetRandDataResp);
        ProtocolManager.instance.AddProtocolListener((int)Protocol.AS_OnlineReward, _OnRewardGetResp);
        ProtocolManager.instance.AddProtocolListener((int)Protocol.AS_WifiReward, _OnWifiRewardGetResp);
        ProtocolManager.instance.AddProtocolListener((int)Protocol.GrowGiftInfoResp, _OnGrowGiftInfoResp);
    }

    public override void OnRemove()
    {
        ProtocolManager.instance.RemoveProtocolListener((int)Protocol.C_S_ActiveRankDataReq, _OnActiveGetRandDataResp);
        ProtocolManager.instance.RemoveProtocolListener((int)Protocol.AS_OnlineReward, _OnRewardGetResp);
        ProtocolManager.instance.RemoveProtocolListener((int)Protocol.AS_WifiReward, _OnWifiRewardGetResp);
        ProtocolManager.instance.RemoveProtocolListener((int)Protocol.GrowGiftInfoResp, _OnGrowGiftInfoResp);
    }

    /// <summary>
    /// Stores the response on NewActivityManager before touching any panel. It then refreshes the
    /// daily activity panel only if UIManager returns it, and updates the highlight state either
    /// way.
    /// </summary>
    private void _OnGrowGiftInfoResp(params object[] args)
    {
        // args[1] is the decoded body; this handler reads it without checking the status in
        // args[0], and a body of another type becomes null through as.
        NetProtocol.GrowGiftInfoResp tmpResp = args[1] as NetProtocol.GrowGiftInfoResp;
        ManagerTemplate<NewActivityManager>.instance.growGiftInfoResp = tmpResp;

        DailyActivityView tmpView = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/DailyActivity/DailyActivityPanel") as DailyActivityView;
        if (tmpView != null)
        {
            NewActivityGrowUpPanel tmpPanel = tmpView.GetComponentInChildren<NewActivityGrowUpPanel>();
            if (tmpPanel != null)
            {
                tmpPanel.UpdatePanel();
            }
            tmpView.GrowUpHide();
        }
        ManagerTemplate<NewActivityManager>.instance.UpdateShineFor_CZJH();
    }

    private void _OnActiveGetRandDataResp(params object[] args)
    {
        // args[0] is a status code; only 0 goes on, and any other value is dropped without a
        // notification.
        if ((int)args[0] == 0)
        {
            ActiveGetRankDataResp activeGetRandDataResp = args[1] as ActiveGetRankDataResp;
            SendNotification(ActivityNotes.ACTIVITY_UPDATE_RANK_VIEW, activeGetRandDataResp);
        }
    }

    private void _OnWifiRewardGetResp(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            // Clears the cached wifi activity data before dispatching, so listeners reacting to
            // the success event already see it as null.
            ManagerTemplate<ActivityManager>.instance.WifiActivityData = null;
            EventManager.instance.DispatchEvent(ManagerTemplate<ActivityManager>.instance, ActivityNotes.GET_ACTIVITY_WIFI_REWARD_SUC);
        }
    }

    private void _OnRewardGetResp(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            OnlineRewardGetResp getResp = args[1] as OnlineRewardGetResp;
            // Two checks must pass: the status in args[0] and the result field of the body, both
            // 0.
            if (getResp.result == 0)
            {
                SendNotification(ActivityNotes.ACTIVITY_GET_ONLINE_REWARD_SUCCESS);
            }
        }
    }

    public void reqActivityRank(object body)
    {
        // The body is forwarded unchanged; the caller builds it.
        ProtocolManager.instance.SendMessage((int)Protocol.C_S_ActiveRankDataReq, body);
    }

    public void reqOnlineActivityReward()
    {
    }

    public void reqWifiActivityReward()
    {
        // Sent with a null body.
        ProtocolManager.instance.SendMessage((int)Protocol.AS_WifiReward, null);
    }

    internal void reqNewReward(ExchangeActivityRewardReq exchangeActivityRewardReq)
    {
        // Goes through SocketManager, unlike the other requests here.
        SocketManager.instance.SendMessage((int)Protocol.ACTIVITY_EXCHANGE, exchangeActivityRewardReq);
    }

    public void reqGrowUpGiftGetReward(byte type)
    {
        GetGrowGiftReq req = new GetGrowGiftReq();
        req.type = type;
        ProtocolManager.instance.SendMessage((int)Protocol.GrowGiftReq, req);
    }

    public void reqAccumulativeActivityReward(ExchangeAccumulationRewardReq req)
    {
        ProtocolManager.instance.SendMessage((int)Protocol.AccumulationReq, req);
    }

    public void reqNewAccumulativeActivityReward(AcumulativeConsumeRewardReq req)
    {
        ProtocolManager.instance.SendMessage((int)Protocol.AcumulativeConsumeRewardReq, req);
    }
}
