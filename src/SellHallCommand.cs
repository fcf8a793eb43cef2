/*
 * PureMVC command that looks up the sell hall proxy through the facade and branches on the
 * notification type.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;
public class SellHallCommand : SimpleCommand{

    public static string NAME = "SellHallCommand";
	public override void  Execute (INotification notification)
	{
        SellHallProxy proxy = Facade.RetrieveProxy(SellHallProxy.NAME) as SellHallProxy;
        
        switch (notification.Type)
        {
            case "":
                break;

            default:
                break;
        }
	}
}
