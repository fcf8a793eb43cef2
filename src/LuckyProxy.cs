/*
 * Caches the lucky warehouse items and exchange points and talks to the server for the lucky
 * feature. Server responses arrive through ProtocolManager listeners that read the payload from
 * args[1]. Item and point updates replace the cached value and send the matching update note.
 * Draw, exchange and claim results show tips, except that a successful draw is dispatched as the
 * lucky_success event. The Req methods build requests and send them through SocketManager.
 */
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class LuckyProxy : Proxy
{
    public static new string NAME = "LuckyProxy";

    // The lucky warehouse's items (13072) and the exchange points (13067), as the server last sent them.
    public List<LuckyItemTypeNum> bagItems = new List<LuckyItemTypeNum>();
    public int points;

    public LuckyProxy() : base(NAME)
    {
    }

    public override void OnRegister()
    {
        ProtocolManager.AddListener((int) G2C_MessageType.G2C_LuckySucced, OnPlayerLuckyResp);
        ProtocolManager.AddListener((int) G2C_MessageType.G2C_LuckyChangeSucceed, OnPlayerExchangeResp);
        ProtocolManager.AddListener((int) G2C_MessageType.G2C_LuckyBinGou, OnPlayerGetResp);
        ProtocolManager.AddListener(CommandCode.PLAYER_LUCKY_ITEMS_RESP, OnPlayerItemsResp);
        ProtocolManager.AddListener(CommandCode.PLAYER_LUCKY_POINTS_RESP, OnPlayerPointsResp);
    }

    void OnPlayerItemsResp(params object[] args)
    {
        // Builds a new list from the response array, so the bagItems reference changes on every
        // update; the panels read it again from the proxy on each use.
        bagItems = new List<LuckyItemTypeNum>((args[1] as PlayerLuckyItemsResp).item);
        SendNotification(LuckyNotes.UPDATE_BAG_PANEL, bagItems);
    }

    void OnPlayerPointsResp(params object[] args)
    {
        points = (args[1] as PlayerLuckyPointsResp).points;
        SendNotification(LuckyNotes.UPDATE_POINTS, points);
    }

    void OnPlayerGetResp(params object[] args)
    {
        var resp = args[1] as PlayerLuckyGetResp;
        // A result of 0 counts as success and any other value as failure, the same in each result
        // handler.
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
            // A successful draw is passed on as an EventManager event carrying the response, not
            // as a notification.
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

    internal void ReqGetItem(List<LuckyItemTypeNum> luckyItemTypeNumList)
    {
        // Sends the list as an array: one item when a slot is clicked, or the whole cached bag for
        // take-all.
        var var = new PlayerLuckyGetReq
        {
            items = luckyItemTypeNumList.ToArray()
        };
        SocketManager.instance.SendMessage((int) C2G_MessageType.C2G_LuckyBinGou, var);
    }
}
