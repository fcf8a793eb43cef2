/*
 * Builds a VIP reward request and sends it through SocketManager as message 13070.
 */
using PureMVC.Patterns;
using NetProtocol;
using PrireLin.Managers;

public class VipProxy : Proxy
{
    public new static string NAME = typeof( VipProxy ).Name;
	
	public VipProxy(): base(NAME)
	{
		
	}

	public override void OnRegister ()
	{
		
	}

    internal void GetAward(int p)
    {
        PlayerVipRewardReq req = new PlayerVipRewardReq();
        // The level is cast to byte unchecked, so 256 would be sent as 0.
        req.level = (byte)p;
        SocketManager.instance.SendMessage(13070, req);
    }
}
