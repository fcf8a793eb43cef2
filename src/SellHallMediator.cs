/*
 * Holds the sell hall's current auction query and turns each UI notification into a
 * GetAuctionInfoReq sent through ProtocolManager. The triggers are a nav button, a sub button, a
 * page change, a sort click, a search or a buy result. Every request goes through
 * OnGetAuctionInfo, which first stores all its arguments in curCfgData, curPage and the last*
 * fields. Page, sort and post-purchase handlers then resend that stored query with at most one
 * value changed. The reply comes back as GET_AUCTION_INFO_COMP and is pushed into the hall panel's
 * SellPageBuy part, which also hides the wait overlay.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using NetProtocol;
using PrireLin.Managers;
using Phoenix.Protocol.Raid;
using Phoenix.Protocol.Client;
using PrireLin.Loader;
using Config;

public class SellHallMediator : Mediator
{
    
    public static string NAME = "SellHallMediator";
    private SellHallView _UI;
    /// <summary>
    /// The sub-type button picked last; its toggle is switched off when a different sub button or
    /// any nav button is chosen.
    /// </summary>
    private SellSubItem lastClickedSubBtn;
    /// <summary>
    /// Stays null until the first query; the page and sort handlers and the buy refresh send
    /// nothing while it is null.
    /// </summary>
    private CfgAuction curCfgData;
    /// <summary>
    /// curPage and the last* fields mirror the arguments of the most recent OnGetAuctionInfo call.
    /// </summary>
    private int curPage;
    private int lastRequestType;
    private int lastSortWay;
    private int lastSortType;
    private int lastSubType;
    private List<byte> lastColorList;
    private string lastGoodName = string.Empty;
    public SellHallMediator(object data) : base(NAME)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notifications = new List<string>();
        notifications.Add(SellHallNotes.GET_AUCTION_INFO_COMP);
        notifications.Add(SellHallNotes.GET_AUCTION_INFO_BY_NAV_BTN);
        notifications.Add(SellHallNotes.GET_AUCTION_INFO_BY_PAGE);
        notifications.Add(SellHallNotes.GET_AUCTION_INFO_BY_SUB_BTN);
        notifications.Add(SellHallNotes.GET_AUCTION_INFO_BY_SORT);
        notifications.Add(SellHallNotes.GET_AUCTION_INFO_BY_SEARCH);
        notifications.Add("AUCTION_SHOW_BUY_RESULT");
        return notifications;
    }

    public override void HandleNotification(INotification notification)
    {
        // Each case casts Body to the type its sender is expected to pass; a body of another type
        // throws InvalidCastException.
        switch (notification.Name)
        {
            case "AUCTION_SHOW_BUY_RESULT":
                OnBuyAuctionRefreshList((AuctionBuyResp)notification.Body);
                break;
            case SellHallNotes.GET_AUCTION_INFO_COMP:
                OnGetAuctionInfoComp((AuctionInfoResp)notification.Body);
                break;
            case SellHallNotes.GET_AUCTION_INFO_BY_SUB_BTN:
                OnGetAuctionInfoByClickSubBtn((SellSubItem)notification.Body);
                break;
            case SellHallNotes.GET_AUCTION_INFO_BY_NAV_BTN:
                OnGetAuctionInfoByClickedNavBtn((CfgAuction)notification.Body);
                break;
            case SellHallNotes.GET_AUCTION_INFO_BY_PAGE:
                OnGetAuctionInfoByPage((int)notification.Body);
                break;
            case SellHallNotes.GET_AUCTION_INFO_BY_SORT:
                OnGetAuctionInfoBySort((SellTitleItem)notification.Body);
                break;
            case SellHallNotes.GET_AUCTION_INFO_BY_SEARCH:
                OnGetAuctionInfoBySearch(notification.Body);
                break;
        }

    }

    /// <summary>
    /// After a purchase the previous query is sent again unchanged, so the listing shows the bought
    /// item gone while keeping the same page, sort and filters. Before the hall's first query (a buy
    /// from the auction panel alone) there is none to repeat.
    /// </summary>
    private void OnBuyAuctionRefreshList(AuctionBuyResp resp)
    {
        if (curCfgData == null)
            return;
        this.OnGetAuctionInfo(curCfgData, lastSubType, curPage, lastSortWay,
                              lastSortType, lastRequestType, lastGoodName, lastColorList);
    }
    /// <summary>
    /// The search list holds the item name at index 0, then one entry per color toggle. Each entry
    /// is "-1" when unchecked or a number when checked, and each checked number minus one becomes a
    /// color byte; for example, "3" is sent as 2. The search always asks for page 1 with no sort
    /// and request type 1. That request type makes OnGetAuctionInfo send type and sub_type as 0
    /// without reading curCfgData, so a search works even before any nav button has been clicked.
    /// </summary>
    private void OnGetAuctionInfoBySearch(object body)
    {
        SellTitleItem.CleanTitleSortView();
        var searchKeyList = body as List<string>;
        var colorList = new List<byte>();
        for (var i = 1; i < searchKeyList.Count; i++)
        {
            if (searchKeyList[i] != "-1")
            {
                colorList.Add((byte)(byte.Parse(searchKeyList[i])-1));
            }
        }

        OnGetAuctionInfo(curCfgData, 0, 1, 0, 0, 1, searchKeyList[0], colorList);
        SellHallPanel.ShowWaitView();
    }

    /// <summary>
    /// Looked up from UIManager on every access; the `as` cast gives null if the registered panel
    /// is not a SellHallView.
    /// </summary>
    private SellHallView SellHallPanel
    {
        get
        {
            return ManagerTemplate<UIManager>.instance.getPanel(ResConfig.SELL_HALL_PANEL) as SellHallView;
        }
    }

    /// <summary>
    /// A new sort always restarts at page 1 but keeps the sub type, request type, name and color
    /// filters.
    /// </summary>
    private void OnGetAuctionInfoBySort(SellTitleItem item)
    {
        if (this.curCfgData != null)
        {
            this.curPage = 1;
            this.OnGetAuctionInfo(curCfgData, lastSubType, curPage, item.SortWay,item.SortType,lastRequestType, lastGoodName, lastColorList);
        }
        SellHallPanel.ShowWaitView();
    }

    /// <summary>
    /// Only the page changes; OnGetAuctionInfo stores the new page in curPage.
    /// </summary>
    private void OnGetAuctionInfoByPage(int page)
    {
        if (this.curCfgData != null)
        {
            this.OnGetAuctionInfo(curCfgData, lastSubType, page, lastSortWay, lastSortType, lastRequestType, lastGoodName, lastColorList);
        }
        SellHallPanel.ShowWaitView();
    }

    private void OnGetAuctionInfoByClickSubBtn(SellSubItem subItem)
    {
        SellTitleItem.CleanTitleSortView();
        // Clicking a different sub button unchecks the previous one. Clicking the same button
        // again forces its toggle back on, so a second click can't leave it unchecked.
        if (this.lastClickedSubBtn != subItem)
        {
            this.ResetLastClickedSubButton();
        }
        else {
            subItem.GetComponent<UIToggle>().value = true;
        }
        
        this.lastClickedSubBtn = subItem;

        // A sub-button query uses the defaults of page 1, no sort, request type 0 and no name or
        // colors, so it drops any active search.
        this.OnGetAuctionInfo(subItem.curCfgData, subItem.curCfgData.subType);
        SellHallPanel.ShowWaitView();
    }

    private void OnGetAuctionInfoByClickedNavBtn(CfgAuction cfgData)
    {
        SellTitleItem.CleanTitleSortView();
        this.ResetLastClickedSubButton();
        this.lastClickedSubBtn = null;
        // A nav button asks for sub type 0, page 1 and sortWay 1.
        this.OnGetAuctionInfo(cfgData, 0, 1, 1);
        SellHallPanel.ShowWaitView();
    }

    private void ResetLastClickedSubButton()
    {
        if (this.lastClickedSubBtn != null)
        {
            this.lastClickedSubBtn.GetComponent<UIToggle>().value = false;
        }
    }

    /// <summary>
    /// Example: a nav click on a config whose type is 3 gives a request with type 3, sub_type 0,
    /// sort_way 1, sort_type 0, request_type 0, an empty color array, an empty name and page 1.
    /// </summary>
    private void OnGetAuctionInfo(CfgAuction cfgData,
                                  int subType, int page = 1, int sortWay = 0,
                                  int sortType = 0, int requestType = 0, string goodName = "", List<byte> colorList = null)
    {
        curCfgData = cfgData;
        curPage = page;
        lastRequestType = requestType;
        lastSortType = sortType;
        lastSortWay = sortWay;
        lastColorList = colorList;
        lastGoodName = goodName;
        lastSubType = subType;
        GetAuctionInfoReq req = new GetAuctionInfoReq();
        // Any non-zero request type sends type and sub_type as 0 instead of the category values.
        req.type = (requestType != 0) ? (short)0 : (short)curCfgData.type;
        req.sub_type = (requestType != 0) ? (short)0 : (short)subType;
        req.sort_way = (byte)sortWay;
        req.sort_type = (byte)sortType;
        req.request_type = (byte)requestType;
        // Colors are sent only for request type 1; every other request type sends an empty array.
        req.color = (requestType != 1) ? new byte[0] : colorList.ToArray();
        req.goods_name = goodName;
        req.page = (short)page;
        ProtocolManager.instance.SendMessage(41028, req);
    }

    private void OnGetAuctionInfoComp(AuctionInfoResp auctionInfoResp)
    {
        SellHallView view = ManagerTemplate<UIManager>.instance.getPanel(ResConfig.SELL_HALL_PANEL) as SellHallView;
        // If the hall panel isn't open, the reply is dropped.
        if (view != null)
        {
            // 更新数据
            view.UpdatePart<SellPageBuy>(auctionInfoResp);
            view.ShowWaitView(false);
        }
    }

    public override void OnRegister()
    {
        
    }

    public override void OnRemove()
    {
        
    }
   
}
