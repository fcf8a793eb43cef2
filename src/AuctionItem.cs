/*
 * One row of the auction listing. UpdateInfo clears the row, then fills the item slot, total
 * price, remaining time, seller name and VIP info from an AuctionItemInfo. It picks Sold mode for
 * the local player's own listings and Buy mode for everyone else's. The buy button broadcasts the
 * stored entry, and the withdraw button sends a put-off-shelves request through AuctionCommand and
 * then re-requests the current page.
 */
using UnityEngine;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;

public class AuctionItem : MonoBehaviour
{
    /// <summary>
    /// Entry currently displayed. UpdateInfo sets it, ResetInfo sets it to null, and the buy and
    /// withdraw handlers read it.
    /// </summary>
    private AuctionItemInfo mItem;

    public UISprite icon;
    public UISprite spIconColor;

    public UILabel txtItemName;
    public UILabel txtPlayerName;
    public UILabel txtPrice;
    public UILabel txtOfftime;
    public UILabel txtItemNum;
    public UIToggle auctionItemToggle;
    public UIButton btnOfftime;
    public UIToggle toggleOfftime;
	public UIToggle toggleCancelTimeToggle;
	/// <summary>
	/// Flips on each click of btnOfftime, and the click that turns it off also forces
	/// toggleCancelTimeToggle on. Turning toggleOfftime off sets it back to false.
	/// </summary>
	bool offtimeStatus;

    public UIButton btnItem;
    public UIButton btnBuy;
    public UIButton btnSold;

    public ClonePrefab showClone;
    /// <summary>
    /// Slot component made by the ClonePrefab; the as-cast gives null if that instance is not a
    /// CommonItemSlot.
    /// </summary>
    private CommonItemSlot showslot
    {
        get { return showClone.instance as CommonItemSlot; }
    }

    public enum AuctionMode
    {
        None,
        Buy,
        Sold,
        LastNotUse,
    }

    public AuctionMode mode = AuctionMode.Buy;

    public UIGrid nVipGrid;
    public UISprite[] nVipList;
    public UISprite nCard;

    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnItem).onClick = OnClickbtnItem;
        Pool.GetComponent<UIEventListener>(btnOfftime).onClick = OnClickbtnOfftime;
        Pool.GetComponent<UIEventListener>(btnBuy).onClick = OnClickbtnBuy;
        Pool.GetComponent<UIEventListener>(btnSold).onClick = OnClickbtnSold;
    }

    private void OnClickbtnBuy(GameObject go)
    {
        // Sends this entry as AUCTION_SELECT_SOLD_ITEM. The mediator stores it as the pending
        // purchase and opens the tips view for it.
        Facade.Instance.SendNotification(AuctionNotes.AUCTION_SELECT_SOLD_ITEM, mItem);
    }

    private void OnClickbtnSold(GameObject go)
    {
        // A full backpack stops the withdrawal before any request is sent and shows the BagFull
        // error tip.
        if (ManagerTemplate<ItemManager>.instance.isBackpackFull())
        {
            TipsManager.ShowTip((int)GameProtocol.ErrorCode.BagFull);
            return;
        }

        AuctionPutOffShelvesReq req = new AuctionPutOffShelvesReq();
        req.auction_item_id = mItem.auction_item_id;

        // The request is the Body, and the Type picks the put-off-shelves branch in
        // AuctionCommand.
        Facade.Instance.SendNotification(AuctionCommand.NAME, req, AuctionNotes.AUCTION_PUT_OFF_SHELVE);
        // Re-requests the current page right away, without waiting for the server's reply to the
        // withdrawal.
        ManagerTemplate<AuctionManager>.instance.GotoAuction(ManagerTemplate<AuctionManager>.instance.PageInfoCurrent, ManagerTemplate<AuctionManager>.instance.PageInfoType, ManagerTemplate<AuctionManager>.instance.PageInfoPram);

    }

    private void OnClickbtnOfftime(GameObject go)
    {
        if (!offtimeStatus)
        {
            offtimeStatus = true;
           
        }
        else
        {
            offtimeStatus = false;
            toggleCancelTimeToggle.value = true;
        }
    }

    public void OnTimeToggleValueChange()
    {
        if (!toggleOfftime.value)
        {
            offtimeStatus = false;
        }
    }

    private void OnClickbtnItem(GameObject go)
    {
        if (mItem != null)
        {

        }
    }

    public void UpdateInfo(AuctionItemInfo item)
    {
        // Clearing first means a null item leaves the row blank rather than showing the previous
        // entry.
        ResetInfo();

        if (item != null)
        {
            mItem = item;
            InvGameItem tempgameitem = new InvGameItem(item.info);

            CommonItem curritem = new CommonItem();
            curritem.item = tempgameitem;
            curritem.itemNameLabel = txtItemName;
            curritem.isGradientItemName = true;

            showslot.ResetSlotStyle();
            showslot.UpdateCommonItemSlot(curritem);
            txtItemName.gameObject.SetActive(true);

            txtPrice.text = (item.unit_price * item.num).ToString();

            // The translated stamp is cast to int for formatting and compared with 3600. Below
            // that the text gets the second color tag: 1800 shows in [ff0101], while 7200 keeps
            // [ffdf01].
            double date = ManagerTemplate<TimeManager>.instance.TranslateTimeStamp(item.off_shelves_times);
            string dateString = string.Empty;
            dateString = ManagerTemplate<TimeManager>.instance.TimeFormat_Short((int)date);
            string strcolor = "[ffdf01]";
            if (date < 3600)
            {
                strcolor = "[ff0101]";
            }
            // NGUI color tags: each [-] closes the color opened before it.
            txtOfftime.text = "[ebcca7]剩余时间:[-] " + strcolor + dateString + "[-]";

            txtPlayerName.text = "[ffdf01]" + item.owner + "[-]";

            ManagerTemplate<VipManager>.instance.GetPlayerVipAndCardInfo(item.vip, item.card, nVipGrid, nVipList, nCard);

            // Listings owned by the local player get the withdraw button; all others get the buy
            // button.
            if (item.owner_id == PlayerManager.me.id)
            {
                UpdateAuctionMode(AuctionMode.Sold);
            }
            else
            {
                UpdateAuctionMode(AuctionMode.Buy);
            }
        }
    }

    private void UpdateAuctionMode(AuctionMode auctionmode)
    {
        mode = auctionmode;
        // Buy mode shows the buy button, seller name and VIP grid. Any other mode, Sold included,
        // shows the withdraw button and the remaining time instead.
        bool isBuy = mode == AuctionMode.Buy;

        btnBuy.gameObject.SetActive(isBuy);
        txtPlayerName.gameObject.SetActive(isBuy);
        nVipGrid.gameObject.SetActive(isBuy);


        btnSold.gameObject.SetActive(!isBuy);
        txtOfftime.gameObject.SetActive(!isBuy);

    }


    private void UpdateSlotColor(InvGameItem item)
    {
        spIconColor.gameObject.SetActive(true);
        spIconColor.spriteName = item.colorsprite;
        spIconColor.MakePixelPerfect();
    }

    private void ResetInfo()
    {
        mItem = null;
        spIconColor.gameObject.SetActive(false);
        // Blanks every field and hides the color frame, so a reused row keeps nothing from an
        // earlier entry.
        icon.spriteName = string.Empty;
        txtPlayerName.text = string.Empty;
        txtPrice.text = string.Empty;
        txtOfftime.text = string.Empty;
        txtItemName.text = string.Empty;
        txtItemNum.text = string.Empty;

    }



}
