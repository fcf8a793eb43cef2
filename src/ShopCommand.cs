/*
 * Routes ShopCommand notifications by their type to ShopProxy. SHOP_BUY_ITEM expects a BuyGoodsReq
 * body, and SHOP_BUY_CHEA expects an int mall list type. Other types are ignored.
 */
using UnityEngine;
using PureMVC.Patterns;
using NetProtocol;
using PureMVC.Interfaces;



public class ShopCommand : SimpleCommand {

	public static string NAME = "ShopCommand";
	public override void Execute (INotification notification)
	{
		ShopProxy shopProxy = Facade.RetrieveProxy(ShopProxy.NAME) as ShopProxy;
		switch(notification.Type)
		{

		case ShopNotes.SHOP_BUY_ITEM:
			shopProxy.buyItem((BuyGoodsReq)notification.Body);
			break;
		case ShopNotes.SHOP_BUY_CHEA:
				shopProxy.SentGetChea((int)notification.Body);
				break;
		}
	}
}
