/*
 * Routes trade requests to TradeProxy. The switch reads the notification Type, not its name, so
 * senders send TradeCommand.NAME with a TradeNotes constant as the type, and the body is passed on
 * uncast for the proxy to interpret. Types matching no case are ignored.
 */
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;

using PrireLin.Managers.Helper;
using Config;
using NetProtocol;
using ModuleCommand;

using com.game;
using com.game.manager;
using com.game.module.core;
using com.u3d.bases.debug;
using UnityEngine;
public class TradeCommand : SimpleCommand
{
    public static string NAME = "TradeCommand";

    public override void Execute(INotification notification)
    {
        // The proxy is looked up on every execution, from the registration TradeModule makes in
        // _Start.
        TradeProxy tradeProxy = Facade.RetrieveProxy (TradeProxy.NAME) as TradeProxy;
        switch (notification.Type)
        {
            case TradeNotes.TRADE_INVITE_TARGET:
                tradeProxy.InviteTarget(notification.Body);
                break;
            case TradeNotes.TRADE_CANCE :
                tradeProxy.QuitTrade();
                break;
            case TradeNotes.TRADE_LOCK :
                tradeProxy.LockTrade(notification.Body);
                break;
            case TradeNotes.TRADE_REFRESH_GOODS :
                tradeProxy.RefreshGoodsResp(notification.Body);
                break;
            case TradeNotes.TRADE_CANCE_GOODS :
                tradeProxy.CancelGoodsReq(notification.Body);
                break;
            case TradeNotes.TRADE_ENTER :
                tradeProxy.EnterGoodsResp(notification.Body);
            break;
            // Accepting passes the body on, while cancel and clear take no arguments.
            case TradeNotes.TRADE_ACCEPT :
                tradeProxy.AcceptTrade(notification.Body);
            break;     
            case TradeNotes.TRADE_CLEAR :
                tradeProxy.ClearTrade();
            break;   
        }
    }
}
