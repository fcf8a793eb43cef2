/*
 * Sends trade requests to the server through ProtocolManager, with each method mapped to one fixed
 * message id. Most methods forward the caller's body unchanged. EnterGoodsResp and LockTrade
 * ignore their argument and send a TransactionRefreshStateResp on 41003, with state 2 and state 1
 * respectively. QuitTrade and ClearTrade send no body.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;
using PrireLin.Managers;
using UnityEngine;

/// <summary>
/// 交易的数据层
/// </summary>
public class TradeProxy : Proxy
{
    /// <summary>
    /// Hides the base Proxy NAME; this value is the key passed to the base constructor.
    /// </summary>
    public static new string NAME = "TradeProxy";

    public TradeProxy() : base(NAME)
    {
    }

    public override void OnRegister()
    {

    }

    /// <summary>
    /// 客户端同意交易协议
    /// </summary>
    /// <param name="body"></param>
    public void AcceptTrade(System.Object body)
    {
        ProtocolManager.instance.SendMessage(41001, body);
    }

    /// <summary>
    /// 客户端上线后发取进入交易请求
    /// </summary>
    /// <param name="body"></param>
    public void EnterGoodsResp(System.Object body)
    {
        TransactionRefreshStateResp state = new TransactionRefreshStateResp();
        state.state = 2;
        ProtocolManager.instance.SendMessage(41003, state);
    }

    /// <summary>
    /// 客户端向服务器取消交易物品
    /// </summary>
    /// <param name="body"></param>
    public void CancelGoodsReq(System.Object body)
    {
        ProtocolManager.instance.SendMessage(41010, body);
    }

    /// <summary>
    /// 发送邀请协议
    /// </summary>
    /// <param name="body"></param>
    public void InviteTarget(System.Object body)
    {
        ProtocolManager.instance.SendMessage(41000, body);
    }

    /// <summary>
    /// 将交易的装备信息发送给对方
    /// </summary>
    /// <param name="body"></param>
    public void RefreshGoodsResp(System.Object body)
    {
        ProtocolManager.instance.SendMessage(41002,body);

    }

    /// <summary>
    /// 交易界面锁住
    /// </summary>
    public void LockTrade(System.Object body)
    {
        TransactionRefreshStateResp state = new TransactionRefreshStateResp();
        state.state = 1;
        ProtocolManager.instance.SendMessage(41003, state);
    }

    /// <summary>
    /// 退出交易（交易失败）
    /// </summary>
    public void QuitTrade()
    {
        ProtocolManager.instance.SendMessage(41004, null);
    }

    /// <summary>
    /// 在交易视图关闭的时候直接删除掉相关的缓存
    /// </summary>
    public void ClearTrade()
    {
        ProtocolManager.instance.SendMessage(41011, null);
    }
}
