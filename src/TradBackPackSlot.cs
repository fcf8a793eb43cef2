/*
 * Backpack slot for the trade panel: resetting hides its icon mask, and clicking a filled slot
 * sends the item in a TRAD_BACKPACK_SELECT_ITEM notification.
 */
using UnityEngine;
using Config;
using com.game;

using com.game.Public.Message;
using PureMVC.Patterns;
using ModuleCommand;

//background item decorate
public class TradBackPackSlot : UIStorageSlot
{
	protected override void _ResetSlot ()
	{
		iconMask.SetActive(false);
	}
	protected override void OnClickbtnCusSlot(GameObject go)
	{
		if (slotItem != null)
		{
			Facade.Instance.SendNotification("TRAD_BACKPACK_SELECT_ITEM",slotItem);
		}
	}
   

}
