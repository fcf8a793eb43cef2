/*
 * Dispatches on the notification's Type, not its Name, to one request method of the ActivityProxy
 * registered under ActivityProxy.NAME; types with no case are ignored.
 */
using System;
using NetProtocol;
using PureMVC.Patterns;

/// <summary>
/// Routes the activity views' requests by their type to the activity proxy, which sends them to
/// the server.
/// </summary>
public class ActivityCommand : SimpleCommand
{
    public static string NAME = "ActivityCommand";

    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        ActivityProxy proxy = Facade.RetrieveProxy(ActivityProxy.NAME) as ActivityProxy;
        switch (notification.Type)
        {
            case ActivityNotes.ACTIVITY_REQ_RANK_DATA:
                proxy.reqActivityRank(notification.Body);
                break;
            case ActivityNotes.ACTIVITY_GET_ONLINE_REWARD:
                proxy.reqOnlineActivityReward();
                break;
            case ActivityNotes.ACTIVITY_GET_WIFI_REWARD:
                proxy.reqWifiActivityReward();
                break;
            case ActivityNotes.ACTIVITY_REQ_REWARD:
                // The as casts hand null to the proxy when the body is of another type, rather
                // than throwing here.
                proxy.reqNewReward(notification.Body as ExchangeActivityRewardReq);
                break;
            case ActivityNotes.GROW_GIFT_GET_REWARD:
                // The body is converted to a byte: 3 or "3" become 3, a null body becomes 0, and a
                // value above 255 throws OverflowException.
                proxy.reqGrowUpGiftGetReward(Convert.ToByte(notification.Body));
                break;
            case ActivityNotes.GET_ACCUMULATION_REWARD:
                proxy.reqAccumulativeActivityReward(notification.Body as ExchangeAccumulationRewardReq);
                break;
            case ActivityNotes.NEW_GET_ACCUMULATION_REWARD:
                proxy.reqNewAccumulativeActivityReward(notification.Body as AcumulativeConsumeRewardReq);
                break;
        }
    }
}
