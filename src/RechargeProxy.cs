/*
 * Sends recharge order requests on protocol 13005 and hands each reply on that id to
 * SDKManager.Pay. The listener exists only between OnRegister and OnRemove.
 */
using NetProtocol;
using PrireLin.Managers;
using PureMVC.Patterns;

public class RechargeProxy : Proxy
{
    public static string NAME = "RechargeProxy";

    public RechargeProxy() : base(NAME)
    {}

    public override void OnRegister()
    {
        ProtocolManager.instance.AddProtocolListener(13005, OnRechargeOrderResp);
    }

    public override void OnRemove()
    {
        ProtocolManager.instance.RemoveProtocolListener(13005, OnRechargeOrderResp);
    }

    private void OnRechargeOrderResp(params object[] args)
    {
        ResponseRechargeOrderResp info = args[1] as ResponseRechargeOrderResp;
        ManagerTemplate<SDKManager>.instance.Pay(info);
    }

    internal void RechargeReq(RequestRechargeOrderReq rechargeInfo)
    {
        SocketManager.instance.SendMessage(13005, rechargeInfo);

        // Right after sending, PAY_SDK_COMPLETE is raised with RECHARGE_REQ as its code, which
        // RechargeView takes as the signal to show its waiting sprite.
        EventManager.instance.DispatchEvent(EventManager.instance, SDKManager.PAY_SDK_COMPLETE, new object[] { RechargeNotes.RECHARGE_REQ });
    }
}
