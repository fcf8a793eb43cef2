/*
 * Sends gift claim requests and listens for responses on protocol id 46003. The listener is added
 * when the proxy is registered.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;

public class GiftProxy : Proxy {
	public static string NAME = "GiftProxy";


	public GiftProxy () : base (NAME) {}

	public override void OnRegister () {
		ProtocolManager.AddListener(46003, OnGetGiftResp);
	}

	private void OnGetGiftResp(params object[] args){

		
		GetGiftResp giftResp = args[1] as GetGiftResp;
		
		// Only a response with result 0 and id 10001 has an effect: it opens the
		// LastActivityComPanel. All other responses are ignored.
		if(giftResp.result == 0) {

			if(giftResp.id == 10001)
			{
				UIManager.instance.ShowUIPanel("UI/Prefab/LastActivity/LastActivityComPanel", true, "0", 0, null, 100);
				return;
			}
		

		}
	}

	internal void GetGiftReq(int giftID)
	{
		GetGiftReq req = new GetGiftReq();
		req.id = giftID;
		SocketManager.instance.SendMessage(46003, req);
	}

}
