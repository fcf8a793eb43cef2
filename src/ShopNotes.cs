/*
 * Notification type strings that ShopCommand switches on.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class ShopNotes {

	public const string SHOP_BUY_ITEM = "SHOP_BUY_ITEM";
	public const string SHOP_BUY_CHEA = "SHOP_BUY_CHEA";
}
