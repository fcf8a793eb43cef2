/*
 * Sends the wakan upgrade request with no body as message 13050 through ProtocolManager.
 * PanelCon_upgrade listens for the result on EventManager.
 */
using PureMVC.Patterns;

/// <summary>
/// proxy数据代理类
/// </summary>
public class WakanProxy : Proxy
{
	public new static string NAME = typeof( WakanProxy ).Name;
	
	public WakanProxy(): base(NAME)
	{
		
	}


	#region 本代理，发送消息得到的回调结果

	internal void Request_Wakan_Upgrade() {
		PrireLin.Managers.ProtocolManager.instance.SendMessage(13050, null);
	}
	#endregion

	#region proxy生命周期回调
	public override void OnRegister()
	{

	}

	#endregion

}
