using UnityEngine;
using PrireLin;
using PrireLin.Managers;

public class Sdkjzwl : SDK
{

    public override void OpenLoginWindow()
    {
		LoginComplete(null);
    }
	public override PayParam FillPayParam (NetProtocol.ResponseRechargeOrderResp resp)
	{
		NetProtocol.GmCmdReq req = new NetProtocol.GmCmdReq ();
		req.content = "#recharge " + resp.recharge_order.amount + " "+ ManagerTemplate<ConfigManager>.instance.GetValue("SDK", "Platform") +" 1 "+resp.recharge_order.recharge_type + " "+resp.recharge_order.index;
		SocketManager.instance.SendMessage (61002, req);
		return base.FillPayParam(resp);
	}

	public override void OpenPay(PayParam payParam, OrderResult resp)
	{
		
	}
	public override void OpenFloatWindow ()
	{
	
	}
}
