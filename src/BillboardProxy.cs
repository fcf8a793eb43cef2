/*
 * Proxy that sends a rank power request to the server through the protocol manager under the
 * rank-player-power message id.
 */
using NetProtocol;
using PureMVC.Patterns;
using PrireLin.Managers;

public class BillboardProxy : Proxy
{
    public BillboardProxy() : base(NAME) { }

    public static string NAME = "BillboardProxy";

    public override void OnRegister()
    {}

    public void SentRank(RankPowerReq req)
    {
        ProtocolManager.instance.SendMessage((int)SERVER_SEND_NAKED_MSGID.NAKED_PACKAGE_RANK_PLAYER_POWER_REQ, req);
    }
}
