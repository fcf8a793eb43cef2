/*
 * Forwards lucky requests from notifications to LuckyProxy. It branches on the notification's
 * Type, not its Name, because senders use LuckyCommand.NAME as the name and put the request kind
 * in the type. The Body must be an int for the draw and exchange requests and a
 * List<LuckyItemTypeNum> for the claim request, and any other type does nothing.
 */
using System.Collections.Generic;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using UnityEngine;

public class LuckyCommand : SimpleCommand
{
    public static string NAME = "LuckyCommand";

    public override void Execute(INotification notification)
    {
        var proxy = Facade.RetrieveProxy(LuckyProxy.NAME) as LuckyProxy;
        switch (notification.Type)
        {
            case "lucky_req":
                proxy.ReqLucky((int)notification.Body);
                break;
            case "lucky_exchage_req":
                proxy.ReqExchange((int)notification.Body);
                break;
            case "lucky_get_item":
                proxy.ReqGetItem((List<LuckyItemTypeNum>)notification.Body);
                break;
        }
    }
}
