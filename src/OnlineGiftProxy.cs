/*
 * Carries online gift traffic between the network and PureMVC. Both request methods send protocol
 * messages with an empty body. While registered, the proxy listens only for the panel info
 * response and rebroadcasts it as ONLINE_PANEL_INFO_RESP.
 */
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;
public class OnlineGiftProxy : Proxy
{
    public new static string NAME = "OnlineGiftProxy";

    // 构造  	
    public OnlineGiftProxy() : base(NAME)
    {

    }

    // 注册  	
    public override void OnRegister()
    {
        // Paired with the removal in OnRemove using the same handler, so the listener lives
        // exactly as long as registration.
        ProtocolManager.AddListener((int)ProtType.ONLINE_PANEL_INFO_QUERY_RESP, InfoResp);
    }

    public override void OnRemove()
    {
        ProtocolManager.RemoveListener((int)ProtType.ONLINE_PANEL_INFO_QUERY_RESP, InfoResp);
    }
    private void InfoResp(params object[] args)
    {
        // Only result code 0 casts args[1] and notifies; any other code sends nothing.
        if ((int)args[0] == 0)
        {
            ActivityOnlineTimeQueryResp resp = args[1] as ActivityOnlineTimeQueryResp;
            SendNotification(OnlineGiftNotes.ONLINE_PANEL_INFO_RESP, resp);
        }
    }

    //请求界面信息
    public void GetPanelInfo()
    {
        ProtocolManager.instance.SendMessage((int)ProtType.ONLINE_PANEL_INFO_QUERY_REQ, null);
    }
    //领取奖励
    public void GetReward()
    {
        ProtocolManager.instance.SendMessage((int)ProtType.ONLINE_GET_REWARD_REQ, null);
    }
}
