/*
 * Routes recharge notifications by their type. RECHARGE_REQ hands the body, cast to
 * RequestRechargeOrderReq, to RechargeProxy.RechargeReq, and other types are ignored.
 */
using NetProtocol;
using PureMVC.Patterns;

public class RechargeCommand : SimpleCommand
{
    //定义通知名称
    public static string NAME = "RechargeCommand";

    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        RechargeProxy proxy = Facade.RetrieveProxy(RechargeProxy.NAME) as RechargeProxy;

        switch (notification.Type)
        {
            case RechargeNotes.RECHARGE_REQ:
                proxy.RechargeReq(notification.Body as RequestRechargeOrderReq);
                break;
        }
    }
}
