/*
 * Connects auction notifications to the AuctionPanel. It looks the panel up by prefab path on each
 * use and does nothing while the panel is closed. Before each shelf refresh it copies listing and
 * paging state from AuctionManager. When the manager is flagged dirty it dispatches
 * AUCTION_REFETCH_INFO instead, and the later GET_INFO_COMPLETE or INFO_DIRTY notification relayed
 * by AuctionProxy redraws both shelves. It keeps the entry chosen for purchase for the buy-result
 * popup and refreshes the money display on player info updates.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;

public class AuctionMediator : Mediator
{
    private AuctionScene _scene;

    public static new string NAME = "AuctionMediator";
    /// <summary>
    /// Snapshot of AuctionManager's listing and paging state. GetManagerinfo fills it just before
    /// each shelf update.
    /// </summary>
    private List<AuctionItemInfo> sortlist = new List<AuctionItemInfo>();
    private int pageinfo;
    private int maxinfo;
    private int typeinfo;
    private int parminfo;

    /// <summary>
    /// Entry last chosen through AUCTION_SELECT_SOLD_ITEM. The buy-result popup reads it, so it
    /// must be set before the result arrives; it stays null if nothing was chosen.
    /// </summary>
    private AuctionItemInfo tempAuctionItem;


    public AuctionMediator(object data) : base(NAME)
    {}
    private void GetManagerinfo()
    {
        // Copies the manager's list reference, not its items, so sortlist sees later changes the
        // manager makes to that list.
        sortlist = ManagerTemplate<AuctionManager>.instance.auctioninfolist;
        pageinfo = ManagerTemplate<AuctionManager>.instance.PageInfoCurrent;
        maxinfo = ManagerTemplate<AuctionManager>.instance.PageInfoMax;
        typeinfo = ManagerTemplate<AuctionManager>.instance.PageInfoType;
        parminfo = ManagerTemplate<AuctionManager>.instance.PageInfoPram;
    }
    /// <summary>
    /// Looked up on every access and null when the panel is not open, so each handler checks it
    /// first.
    /// </summary>
    private AuctionPanel _UI
    {
        get
        {
            return ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Auction/AuctionPanel") as AuctionPanel;
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> interests = new List<string>();
        interests.Add("AUCTION_SHOW_PANEL");
        interests.Add("AUCTION_UPDATE_PAGE_BUY");
        interests.Add("AUCTION_UPDATE_PAGE_SOLD");
        interests.Add("AUCTION_SELECT_AUCTION_ITEM");
        interests.Add("AUCTION_SELECT_SOLD_ITEM");
        interests.Add("AUCTION_STORAGE_UPDATE");
        interests.Add("AUCTION_GET_INFO_COMPLETE");
        interests.Add("AUCTION_INFO_DIRTY");
        interests.Add("AUCTION_SORT_LIST");
        interests.Add("AUCTION_OPEN_PUT_PAGE");
        interests.Add("AUCTION_SHOW_BUY_RESULT");
        return interests;
    }

    public override void HandleNotification(INotification notification)
    {
        // The casts below assume each notification carries the body type it is sent with; any
        // other type throws InvalidCastException.
        switch (notification.Name)
        {
            case "AUCTION_SHOW_PANEL":
                OnShowPanel();
                break;
            case "AUCTION_UPDATE_PAGE_BUY":
                OnUpdatePageBuy();
                break;
            case "AUCTION_UPDATE_PAGE_SOLD":
                OnUpdatePageSold();
                break;
            case "AUCTION_SELECT_AUCTION_ITEM":
                OnSelectAuctionItem((InvGameItem)notification.Body);
                break;
            case "AUCTION_SELECT_SOLD_ITEM":
                OnSelectAuctionSoldItem((AuctionItemInfo)notification.Body);
                break;
            case "AUCTION_STORAGE_UPDATE":
                OnStorageUpdate();
                break;
            case "AUCTION_GET_INFO_COMPLETE":
            // A completed fetch and a dirty flag lead to the same refresh, and that refresh
            // refetches again if the manager is still dirty.
            case "AUCTION_INFO_DIRTY":
                OnUpdateInfo();
                break;
            case "AUCTION_SORT_LIST":
                OnUpdateBuyPageInfo((int)notification.Body);
                break;
            case "AUCTION_OPEN_PUT_PAGE":
                OnOpenPutPage();
                break;
            case "AUCTION_SHOW_BUY_RESULT":
                OnShowBuyResult((AuctionBuyResp)notification.Body);
                break;
        }
    }

    private void OnShowBuyResult(AuctionBuyResp resp)
    {
        if (_UI != null)
        {
            // A result of 1 counts as success; any other value shows the fail section.
            if (resp.result == 1)
            {
                _UI.pageBuy.buyhint.UpdateAuctionHint(true, tempAuctionItem);
            }
            else
            {
                _UI.pageBuy.buyhint.UpdateAuctionHint(false, tempAuctionItem);
            }
        }
    }

    /// <summary>
    /// Rebuilds the buy shelf from the manager's current list and paging state.
    /// </summary>
    private void OnUpdateBuyPageInfo(int type)
    {
        if (_UI != null)
        {
            GetManagerinfo();

            _UI.pageBuy.shelf.UpdateShelf(sortlist, typeinfo, pageinfo, maxinfo, parminfo);
        }
    }

    private void OnSelectAuctionSoldItem(AuctionItemInfo iteminfo)
    {
        if (_UI != null)
        {
            tempAuctionItem = iteminfo;
            // Stores the entry before showing tips, so a later buy result can name it.
            AuctionTips.ShowTips(iteminfo, ManagerTemplate<UIManager>.instance.MainMenuUI.defaultTipsPlace.transform);
        }
    }

    private void OnUpdatePageBuy()
    {
        if (_UI != null)
        {
            _UI.pagePut.gameObject.SetActive(false);
            _UI.pageBuy.gameObject.SetActive(true);
            _UI.pageSold.gameObject.SetActive(false);

            // Only clean data is drawn. Dirty data triggers a refetch, and its completion arrives
            // as AUCTION_GET_INFO_COMPLETE and redraws through OnUpdateInfo.
            if (!ManagerTemplate<AuctionManager>.instance.isDirty)
            {
                GetManagerinfo();

                _UI.pageBuy.shelf.UpdateShelf(sortlist, typeinfo, pageinfo, maxinfo, parminfo);
                // Sets the cancel-sort toggle once the shelf has been drawn from the manager's
                // list.
                _UI.pageBuy.togCancelSort.value = true;
            }
            else
            {
                EventManager.instance.DispatchEvent(ManagerTemplate<AuctionManager>.instance,"AUCTION_REFETCH_INFO");
            }
        }
    }

    private void OnUpdatePageSold()
    {
        if (_UI != null)
        {
            _UI.pagePut.gameObject.SetActive(false);
            _UI.pageBuy.gameObject.SetActive(false);
            _UI.pageSold.gameObject.SetActive(true);

            if (!ManagerTemplate<AuctionManager>.instance.isDirty)
            {
                List<AuctionItemInfo> soldinfo = ManagerTemplate<AuctionManager>.instance.sellinfolist;

                _UI.pageSold.shelf.UpdateShelfSold(soldinfo);

                // The log is shown only on the clean-data path.
                _UI.pageSold.ShowLog();
            }
            else
            {
                EventManager.instance.DispatchEvent(ManagerTemplate<AuctionManager>.instance,"AUCTION_REFETCH_INFO");
            }
        }
    }

    private void OnUpdateInfo()
    {
        if (_UI != null)
        {
            if (!ManagerTemplate<AuctionManager>.instance.isDirty)
            {
                GetManagerinfo();

                _UI.pageBuy.shelf.UpdateShelf(sortlist, typeinfo, pageinfo, maxinfo, parminfo);

                List<AuctionItemInfo> soldinfo = ManagerTemplate<AuctionManager>.instance.sellinfolist;

                _UI.pageSold.shelf.UpdateShelfSold(soldinfo);
            }
            else
            {
                EventManager.instance.DispatchEvent(ManagerTemplate<AuctionManager>.instance, "AUCTION_REFETCH_INFO");
            }
        }
    }

    private void OnOpenPutPage()
    {
        if (_UI != null)
        {
            _UI.pageSold.gameObject.SetActive(false);
            _UI.pagePut.gameObject.SetActive(true);

            // The storage grid is built with a fixed 30 slots before the items are filled in.
            int count = 30;

            _UI.pagePut.storage.Build(count);

            List<InvGameItem> items = ManagerTemplate<ItemManager>.instance.BackpackList;
            // Only items whose bind field is 0 are listed, so bound items never appear in the
            // put-on storage.
            List<InvGameItem> bagItems = items.FindAll(e => e.miteminfo.bind == 0);

            _UI.pagePut.UpdateStoragePage(bagItems);

            _UI.pagePut.ResetAuctionItemInfo();
        }
    }

    private void OnSelectAuctionItem(InvGameItem item)
    {
        if (_UI != null)
        {
            _UI.pagePut.UpdaatePutInfo(item);
        }
    }

    private void OnStorageUpdate()
    {
        // Backpack updates refresh the storage only while the put page's storage is visible in the
        // hierarchy.
        if (_UI != null && _UI.pagePut.storage.gameObject.activeInHierarchy)
        {
            List<InvGameItem> items = ManagerTemplate<ItemManager>.instance.BackpackList;
            List<InvGameItem> bagItems = items.FindAll(e => e.miteminfo.bind == 0);

            _UI.pagePut.UpdateStoragePage(bagItems);
        }
    }

    private void OnShowPanel()
    {
        // Works as a toggle: it shows the panel when hidden and closes it when shown.
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Auction/AuctionPanel"))
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Auction/AuctionPanel", true, string.Empty);
        }
        else
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Auction/AuctionPanel");
        }
    }

    public override void OnRegister()
    {
        // OnRemove removes this listener with the same method, which keeps the add and remove
        // paired.
        ProtocolManager.instance.AddProtocolListener((int)GameProtocol.Misc.PlayerInfoUpdate, _OnPlayerInfoUpdate);
    }

    public override void OnRemove()
    {
        ProtocolManager.instance.RemoveProtocolListener((int)GameProtocol.Misc.PlayerInfoUpdate, _OnPlayerInfoUpdate);
    }

    private void _OnPlayerInfoUpdate(params object[] args)
    {
        if (_UI != null)
        {
            _UI.moneyInfo.UpdateMoneyInfo(PlayerManager.me);
        }
    }

}
