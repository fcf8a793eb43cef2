using NetProtocol;
using PrireLin.Managers;
using PureMVC.Patterns;

/// <summary>
/// Sends the cross-server battle requests; the answers are read by CrossServiceBattleManager.
/// </summary>
public class CrossServiceBatlleProxy : Proxy
{
    public new static string NAME = "CrossServiceBatlleProxy";

    public CrossServiceBatlleProxy() : base(NAME)
    {
    }

    /// <summary>
    /// Signs up for a battle (its type in the request).
    /// </summary>
    public void ReqStartBattle(CrossFightRegisterReq req)
    {
        ProtocolManager.instance.SendMessage(CommandCode.CROSS_FIGHT_REGISTER_REQ, req);
    }

    /// <summary>
    /// Enters the battle the player signed up for.
    /// </summary>
    public void ReqEnterBattle()
    {
        ProtocolManager.instance.SendMessage(CommandCode.CROSS_FIGHT_ENTER_REQ, new CrossFightEnterReq());
    }
}
