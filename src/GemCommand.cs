/*
 * Routes gem notifications to GemProxy. The notification type picks the request (eating a gem or
 * changing its lock status), the body is passed through unchanged, and other types are ignored.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;

public class GemCommand : SimpleCommand
{
    public static String NAME = "GemCommand";

    public override void Execute(INotification notification)
    {
        GemProxy proxy = Facade.RetrieveProxy(GemProxy.NAME) as GemProxy;
        switch (notification.Type)
        {
            case "GEM_REQ_EAT_GEM":

                proxy.ReqtoEatGem(notification.Body);

                break;
            case "GEM_LOCK_STATUS_CHANGE":

                proxy.ReqtoLockGem(notification.Body);
                break;
            default:
                break;
        }
    }
    
}
