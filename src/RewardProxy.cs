/*
 * Sends reward requests through ProtocolManager, each method on its own protocol id and passing
 * the caller's request object unchanged. sentQianDao builds a new PlayerSignReq with no fields
 * set, and SentEatFood sends null as the message. No replies are handled here, since OnRegister
 * adds no listener.
 */
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Patterns;

public class RewardProxy : Proxy
{
    public static string NAME = "RewardProxy";

    public RewardProxy() : base(NAME)
    { }

    public override void OnRegister()
    {
      
    }

    public void sentQianDao()
    {
        PlayerSignReq req = new PlayerSignReq();
        ProtocolManager.instance.SendMessage(13062, req);
    }

    public void sentBuQian(PlayerSignPastReq req)
    {
        ProtocolManager.instance.SendMessage(13063, req);
    }

    public void VitalityReward(PlayerLivenessRewardReq req) 
    {
        ProtocolManager.instance.SendMessage(13084, req);
    }

    public void LinQuJiangLi(PlayerSignAwardReq days) 
    {
        ProtocolManager.instance.SendMessage(13064, days);
    }

    public void SentCDK(PlayerCdkeyReq req) 
    {
        ProtocolManager.instance.SendMessage(13085, req);
    }

    public void SentEatFood() 
    {
        ProtocolManager.instance.SendMessage(13200, null);
    }

}
