/*
 * Sends an AUCTION_PUT_OFF_SHELVE request for the item held in info when the off button is
 * clicked, and keeps a list of AuctionItem views that ClearShelf resets.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;
using NetProtocol;

public class AuctionSoldPage : MonoBehaviour
{
    AuctionItemInfo info;
    public UIButton btnOff;

    public List<AuctionItem> auctionItemList = new List<AuctionItem>();

    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnOff).onClick = this.OnClickbtnOff;
    }

    private void OnClickbtnOff(GameObject go)
    {
        // info is never assigned in this class; until it is set the off button sends nothing.
        if (info == null) return;
        AuctionPutOffShelvesReq req = new AuctionPutOffShelvesReq();
        req.auction_item_id = info.auction_item_id;
        Facade.Instance.SendNotification(AuctionCommand.NAME, req, "AUCTION_PUT_OFF_SHELVE");
    }

    private void ClearShelf()
    {
        foreach (AuctionItem item in auctionItemList)
        {
            // Each view receives null in place of an item record.
            item.UpdateInfo(null);
        }
    }
}
