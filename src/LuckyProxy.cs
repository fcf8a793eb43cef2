using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class LuckyProxy : Proxy
{
    public static new string NAME = "LuckyProxy";

    public LuckyProxy() : base(NAME)
    {
    }

    public override void OnRegister()
    {
        // Result 0 means success in all three responses.
        ProtocolManager.AddListener((int) G2C_MessageType.G2C_LuckySucced, OnPlayerLuckyResp);
        ProtocolManager.AddListener((int) G2C_MessageType.G2C_LuckyChangeSucceed, OnPlayerExchangeResp);
        ProtocolManager.AddListener((int) G2C_MessageType.G2C_LuckyBinGou, OnPlayerGetResp);
    }

    void OnPlayerGetResp(params object[] args)
    {
        var resp = args[1] as PlayerLuckyGetResp;
        if (resp.result == 0)
        {
            TipsManager.ShowTip("领取物品成功");
        }
        else
        {
            TipsManager.ShowTip("领取物品失败");
        }
    }

    void OnPlayerExchangeResp(params object[] args)
    {
        var playerLuckyExchangeResp = args[1] as PlayerLuckyExchangeResp;
        if (playerLuckyExchangeResp.result == 0)
        {
            TipsManager.ShowTip("兑换成功");
        }
        else
        {
            TipsManager.ShowTip("兑换失败");
        }
    }

    void OnPlayerLuckyResp(params object[] args)
    {
        var playerLuckyResp = args[1] as PlayerLuckyResp;
        if (playerLuckyResp.result == 0)
        {
            // A successful draw is sent as the "lucky_success" event rather than a tip.
            EventManager.Dispatch(EventManager.instance, "lucky_success", playerLuckyResp);
        }
        else
        {
            TipsManager.ShowTip("摇奖失败");
        }
    }

    internal void ReqLucky(int p)
    {
        var var = new PlayerLuckyReq();
        var.type = p;
        SocketManager.instance.SendMessage((int) C2G_MessageType.C2G_Lucky, var);
    }

    internal void ReqExchange(int p)
    {
        var var = new PlayerLuckyExchangeReq();
        var.index = p;
        SocketManager.instance.SendMessage((int) C2G_MessageType.C2G_LuckyChange, var);
    }

    /// <summary>
    /// Sends all given items in one request.
    /// </summary>
    internal void ReqGetItem(List<LuckyItemTypeNum> luckyItemTypeNumList)
    {
        var var = new PlayerLuckyGetReq
        {
            items = luckyItemTypeNumList.ToArray()
        };
        SocketManager.instance.SendMessage((int) C2G_MessageType.C2G_LuckyBinGou, var);
    }
}
