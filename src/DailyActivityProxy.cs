/*
 * Proxy that turns daily-activity requests into network messages: each public method hands its
 * request to ProtocolManager.SendMessage with a fixed message id. OnRegister does no setup.
 */
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Patterns;
using UnityEngine;

public class DailyActivityProxy : Proxy
{
	public new static string NAME = "DailyActivityProxy";

	public DailyActivityProxy() : base(NAME)
    {
		
	}
	
	public void getServerGiftData (PlayerLoginRewardDataReq request)
	{
		ProtocolManager.instance.SendMessage(13108, request);
	}
	
	/// <summary>
	/// Requesting receive gift.
	/// </summary>
	/// <param name="request"></param>
	public void takeItem (PlayerLoginRewardReq request)
	{
        Debug.Log("takeItem proxy");
		ProtocolManager.instance.SendMessage(13109, request);
	}

    public void takeOnlineItem(OnlineRewardGetReq onlineRewardGetReq)
    {
        ProtocolManager.instance.SendMessage(13101, onlineRewardGetReq);
    }

    public override void OnRegister()
	{

	}

}
