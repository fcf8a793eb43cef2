/*
 * Dispatches reward notifications by their type to a RewardProxy send method. Four cases cast the
 * body to the matching request class, while REWARD_QIANDAO and REWARD_EATFOOD pass no body.
 * Unlisted types are ignored, and a body of the wrong class arrives as null.
 */
using NetProtocol;
using PureMVC.Patterns;

public class RewardCommand : SimpleCommand
{
    //定义通知名称
    public static string NAME = "RewardCommand";

    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        RewardProxy proxy = Facade.RetrieveProxy(RewardProxy.NAME) as RewardProxy;

        switch (notification.Type)
        {
            case RewardNotes.REWARD_BUQIAN:
                proxy.sentBuQian(notification.Body as PlayerSignPastReq);
                break;
            case RewardNotes.REWARD_LINJIANG:
                proxy.LinQuJiangLi(notification.Body as PlayerSignAwardReq);
                break;
            case RewardNotes.REWARD_QIANDAO:
                proxy.sentQianDao();
                break;
            case RewardNotes.REWARD_VITALITY:
                proxy.VitalityReward(notification.Body as PlayerLivenessRewardReq);
                break;
            case RewardNotes.REWARD_CDK:
                proxy.SentCDK(notification.Body as PlayerCdkeyReq);
                break;
            case RewardNotes.REWARD_EATFOOD:
                proxy.SentEatFood();
                break;
        }
    }
}
