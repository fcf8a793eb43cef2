/*
 * Storage slot for the put-on page. Clicking a slot that holds an item checks its toggle and sends
 * AUCTION_SELECT_AUCTION_ITEM with that item, which the mediator passes to the put page. Clicks on
 * empty slots are ignored.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class AuctionStroageSlot : UIStorageSlot
{
    public UIToggle togCheck;

    protected override void _InitSlot()
    {
    }

    protected override void OnClickbtnCusSlot(GameObject go)
    {
        if (observedItem != null)
        {
            togCheck.value = true;
            Facade.Instance.SendNotification(AuctionNotes.AUCTION_SELECT_AUCTION_ITEM, observedItem);
        }
    }

    private void OnClickbtnAuctionStorageSlot(GameObject go)
    {
  
    }

    protected override void _UpdateSlot(InvGameItem item)
    {
    }

    protected override void _ResetSlot()
    {
    }

}
