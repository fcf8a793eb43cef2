/*
 * Top-level auction panel that wires its close, recharge and page tab buttons and keeps the buy
 * and sold pages in step with AuctionManager. Tab clicks and panel refreshes broadcast a
 * page-update notification and request page 1 with zero arguments. The recharge button sends this
 * panel's prefab path in a CloseParam with the recharge notification.
 */
using UnityEngine;
using PureMVC.Patterns;

public class AuctionPanel : Panel
{
    public UIButton btnClose;
    public AuctionPageBuy pageBuy;
    public AuctionPageSold pageSold;
    public AuctionPutPage pagePut;
    public UIButton btnPageBuy;
    public UIButton btnPageSold;
    public UIToggle btnCancelAll;
    public MoneyInfo moneyInfo;
    public UILabel txtAuctionPrice;
    public CommonItemSlot AuctionItemSlot;
    public UIButton btnCharge;
    protected override void _Init()
    {
        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;
        Pool.GetComponent<UIEventListener>(btnCharge).onClick = OnClickbtnCharge;
        Pool.GetComponent<UIEventListener>(btnPageBuy).onClick = OnClickbtnPageBuy;
        Pool.GetComponent<UIEventListener>(btnPageSold).onClick = OnClickbtnPageSold;
    }

    void OnClickbtnPageBuy(GameObject go)
    {
        Facade.Instance.SendNotification("AUCTION_UPDATE_PAGE_BUY");
        ManagerTemplate<AuctionManager>.instance.GotoAuction(1,0,0);
        // Each click on the buy tab sets this toggle back to checked.
        btnCancelAll.value = true;
    }

    void OnClickbtnPageSold(GameObject go)
    {
        Facade.Instance.SendNotification("AUCTION_UPDATE_PAGE_SOLD");
        ManagerTemplate<AuctionManager>.instance.GotoAuction(1, 0, 0);
    }

    /// <summary>
    /// A refresh requests the list before announcing the buy page, the reverse of the buy-tab
    /// order, and then redraws the money display for the local player.
    /// </summary>
    public override void _RefreshPanel()
    {
        ManagerTemplate<AuctionManager>.instance.GotoAuction(1, 0, 0);
        Facade.Instance.SendNotification("AUCTION_UPDATE_PAGE_BUY");
        moneyInfo.UpdateMoneyInfo(PlayerManager.me);
    }

    void OnClickbtnCharge(GameObject go)
    {
        CloseParam param = new CloseParam();
        param.name = "UI/Prefab/Auction/AuctionPanel";
        Facade.Instance.SendNotification("recharge_show_panel",param);
    }

    void OnClickbtnClose(GameObject go)
    {
        // Closing sends the same notification name that is used to show the panel.
        Facade.Instance.SendNotification("AUCTION_SHOW_PANEL");
    }
}
