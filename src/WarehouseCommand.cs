/*
 * Routes warehouse notifications to the registered WarehouseProxy by their type string, passing
 * the body through unchanged; any other type does nothing.
 */
using System;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using NetProtocol;

public class WarehouseCommand : SimpleCommand
{
    public static new string NAME = "WarehouseCommand";

    public override void Execute(INotification notification)
    {
        WarehouseProxy proxy = Facade.RetrieveProxy(WarehouseProxy.NAME) as WarehouseProxy;

        // Dispatch reads notification.Type, not Name, so senders must put the action in the type.
        switch (notification.Type)
        {
            case WarehouseNotes.WAREHOUSE_MOVE_TO_BACKPACK:
                proxy.MoveToBackpack(notification.Body);
                break;
            case WarehouseNotes.WAREHOUSE_RESTORT:
                proxy.ReSort(notification.Body);
                break;
            default:
                break;
        }
    }
}
