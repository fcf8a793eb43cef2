/// <summary>
/// Sends exchange requests to the server and turns successful replies into EXCHANGE_GET_REWARD_RESP
/// notifications. The same protocol id 15561 is used for sending and for the listener, which is
/// attached only between OnRegister and OnRemove.
/// </summary>
public class ExchangeActProxy : PureMVC.Patterns.Proxy
{
    new public static string NAME = "ExchangeActProxy";

    public ExchangeActProxy() : base(NAME) { }

    public override void OnRegister()
    {
        PrireLin.Managers.ProtocolManager.AddListener(15561, InfoResp);
    }
    public override void OnRemove()
    {
        PrireLin.Managers.ProtocolManager.RemoveListener(15561, InfoResp);
    }

    void InfoResp(params object[] args)
    {
        // An args[0] of 0 is taken to mean the reply is in args[1]; only reply status 1 raises the
        // notification, and any other status is dropped without notice.
        if ((int)args[0] == 0)
        {
            NetProtocol.GoodsActivityComposeGoodsResp info = args[1] as NetProtocol.GoodsActivityComposeGoodsResp;
            if (info.status == 1)
            {
                SendNotification(ExchangeActNotes.EXCHANGE_GET_REWARD_RESP);
            }
        }
    }

    public void GetReward(object body)
    {
        PrireLin.Managers.ProtocolManager.instance.SendMessage(15561, body);
    }
}
