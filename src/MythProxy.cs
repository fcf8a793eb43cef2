/*
 * Sends mystery shop refresh and buy requests over the socket. Registering the proxy adds protocol
 * listeners for the same two ids it sends.
 */
using UnityEngine;

using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;

using NetProtocol;

public class MythProxy : Proxy {

	public new static string NAME = "MythProxy";

	public MythProxy () : base (NAME)
	{
	}
	
	//消息注册 proxy初始化时, 在此注册消息监听
	public override void OnRegister ()
	{
		ProtocolManager.instance.AddProtocolListener (22002, OnRefreshResp);
		ProtocolManager.instance.AddProtocolListener (22003 , OnBuyResp );
	}

	private void OnBuyResp(params object [ ] args)
	{
		NetProtocol.MysteriousShopBuyResp resp = args[1] as NetProtocol.MysteriousShopBuyResp;
	}

	private void OnRefreshResp(params object [ ] args)
	{
	
	}

	internal void RefreshReq()
	{
		NetProtocol.MysteriousShopRefreshReq req = new NetProtocol.MysteriousShopRefreshReq();
		// refresh_way is 1 while free refreshes remain, otherwise 2.
		if(ManagerTemplate<MythManager>.instance.FreeTimes > 0){
			req.refresh_way = 1;
		}else{
			req.refresh_way = 2;
		}
		SocketManager.instance.SendMessage (22002 ,req);
	}

	internal void BuyReq(long p)
	{
		NetProtocol.MysteriousShopBuyReq req = new MysteriousShopBuyReq();
		// p is the shop id taken from the BUY_REQ notification body.
		req.which_shopid = p;
		SocketManager.instance.SendMessage (22003 , req );
	}
}
