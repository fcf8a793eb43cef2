/*
 * A singleton that routes trade protocol messages from the server to the UI. Init registers one
 * handler per protocol id, and each handler takes its payload from args[1]. Handlers then show
 * tips, open or close the trade panel, or forward the payload as PureMVC notifications. The latest
 * link response is kept in tlr. Handlers only react after Init has run.
 */
using UnityEngine;
using PrireLin.Managers;
using NetProtocol;
using Config;
using PureMVC.Interfaces;
using PureMVC.Patterns;
public class TradeManager
{
    public TransactionLinkResp tlr;        //交易的请求信息
    /// <summary>
    /// 构造函数
    /// </summary>
    public TradeManager()
    {
        // The static initializer calls this while _instance is still null, so that first
        // construction succeeds and any later one throws.
        if (_instance != null)
        {
            throw (new UnityException("Error: Please use instance to get TradeManager."));
        }
    }
    /// <summary>
    /// 单例化
    /// </summary>
    static TradeManager _instance = new TradeManager();
    /// <summary>
    /// 对外接口
    /// </summary>
    public static TradeManager instance
    {
        get { return _instance; }
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        ProtocolManager.instance.AddProtocolListener(41005, _OnLinkResp);
        ProtocolManager.instance.AddProtocolListener(41003, _OnSetStateReq);
        ProtocolManager.instance.AddProtocolListener(41004, _OnCancelReq);
        ProtocolManager.instance.AddProtocolListener(41002, _OnAddItemReq);
        // 41011 reuses the cancel handler, so it also closes the trade panel.
        ProtocolManager.instance.AddProtocolListener(41011, _OnCancelReq);
    }

    //添加物品回调
    void _OnAddItemReq(params object[] args)
    {
        TransactionRefreshGoodsResp trgr = args[1] as TransactionRefreshGoodsResp;
        Facade.Instance.SendNotification("TRADE_ADD_ITEM", trgr);
    }
    void _OnLinkResp(params object[] args)
    {
        TransactionLinkResp tlr = args[1] as TransactionLinkResp;
        EventManager.instance.DispatchEvent(EventManager.instance, "UI_SHOW_PLANE", new object[] { "UI/Prefab/Trade/TradePanel" });
        // Keeps the latest link response for other code to read.
        this.tlr = tlr;
    }
    void _OnSetStateReq(params object[] args)
    {
        // With no payload, no tip is shown, but the lock notification is still sent.
        if (args.Length > 1)
        {
            if (args[1] != null)
            {
                TransactionRefreshStateResp trgr = args[1] as TransactionRefreshStateResp;
                // Any payload without state 1 shows tip 3213, including one that fails the cast.
                if (trgr != null && trgr.state == 1)
                {
                    TipsManager.ShowTip(3212);
                }
                else
                {
                    TipsManager.ShowTip(3213);
                }
            }
        }
        Facade.Instance.SendNotification("TRADE_ENTER_LOCK", true);
    }
    void _OnCancelReq(params object[] args)
    {
        // The tip needs a payload, but the panel closes either way.
        if (args.Length > 1)
        {
            if (args[1] != null)
            {
                TipsManager.ShowTip(1001005);
            }
        }
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Trade/TradePanel");
    }
}
