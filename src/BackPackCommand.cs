/*
 * Routes backpack notifications to BackPackProxy: Execute looks up the proxy on each call and
 * picks a proxy method by the notification's Type string, passing Body on unchanged. Types not
 * listed fall through to default and do nothing.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using NetProtocol;

public class BackPackCommand : SimpleCommand
{
    public static string NAME = "BackPackCommand";

    public override void Execute(INotification notification)
    {
        // The proxy must be registered under BackPackProxy.NAME before any of these notifications
        // is sent, since the as-cast gives null and the call below would then throw.
        BackPackProxy proxy = this.Facade.RetrieveProxy(BackPackProxy.NAME) as BackPackProxy;
        // Type strings must match what senders pass exactly, character for character.
        switch (notification.Type)
        {
            case "GET_BACKPACK_INFO":
                proxy.getBackpackInfo(notification.Body);
                break;

            case "GET_EQUIPMENT_INFO":
                proxy.getEquipmentInfo(notification.Body);
                break;
            case "EQUIP_ITEM":
                proxy.Equip(notification.Body);
                break;
            case "UNLOAD_EQUIPMENT":
                proxy.UnloadEquipment(notification.Body);
                break;
            case "ARRANGE_BACKPACK":
                proxy.ArrangeBackPack(notification.Body);
                break;
            case "BACKPACK_USE_ITEM":
                proxy.UseItem(notification.Body);
                break;
            case "BACKPACK_DESTORY_ITEM":
                proxy.DestroyItem(notification.Body);
                break;
            case "BACKPACK_ADD_ITEM":
                proxy.AddItem(notification.Body); 
                break;
			case "BACKPACK_SEND_TRADE_ITEM":
				proxy.SendTradItem(notification.Body);
				break;
            case "BACKPACK_SELL_ITEMS":
                proxy.SellItems(notification.Body); 
                break;
            case "BACKPACK_MOVE_TO_WAREHOUSE":
                proxy.MoveToWarehouse(notification.Body); 
                break;
            case "BACKPACK_BUY_CELL":
                proxy.reqBuyCell(notification.Body);
                break;
            default:
                break;
        }
    }
}
