/*
 * Sends NPC transfer requests to the server: PushPortal hands the request to ProtocolManager
 * tagged with MAP_NPC_TRANSFER_REQ.
 */
using PrireLin.Managers;
using PrireLin.Managers.Helper;
using PureMVC.Patterns;
using NetProtocol;

public class NPCProxy : Proxy
{
    public new static string NAME = "NPCProxy";

    public NPCProxy() : base(NAME) { }

    public override void OnRegister()
    {
    }
    public void PushPortal(MapNpcTransferReq reg)
    {
        ProtocolManager.instance.SendMessage((int)ProtoMessageCode.MAP_NPC_TRANSFER_REQ, reg);
    }
}
