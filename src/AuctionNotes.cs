/*
 * Notification and event names shared by the auction classes. Each value equals its constant's
 * name, so code that uses the literal strings, such as the mediator, stays in step only while the
 * two match.
 */
using UnityEngine;

public class AuctionNotes
{
    public const string AUCTION_SHOW_PANEL = "AUCTION_SHOW_PANEL";
    /// <summary>
    /// 选择拍卖行物品
    /// </summary>
    public const string AUCTION_SELECT_AUCTION_ITEM = "AUCTION_SELECT_AUCTION_ITEM";
    public const string AUCTION_SELECT_SOLD_ITEM = "AUCTION_SELECT_SOLD_ITEM";
    /// <summary>
    /// 上架物品
    /// </summary>
    public const string AUCTION_PUT_ON_SHELVE = "AUCTION_PUT_ON_SHELVE";
    /// <summary>
    /// Used as a Type with AuctionCommand.NAME rather than as a notification name. AuctionCommand
    /// switches the same way on AUCTION_PUT_ON_SHELVE, AUCTION_BUY_REQ and AUCTION_GET_REQ.
    /// </summary>
    public const string AUCTION_PUT_OFF_SHELVE = "AUCTION_PUT_OFF_SHELVE";
    /// <summary>
    /// 拍卖行更新
    /// </summary>
    public const string AUCTION_STORAGE_UPDATE = "AUCTION_STORAGE_UPDATE";
    /// <summary>
    /// 购买拍卖行物品
    /// </summary>
    public const string AUCTION_BUY_REQ = "AUCTION_BUY_REQ";
    public const string AUCTION_GET_REQ = "AUCTION_GET_REQ";
    /// <summary>
    /// Dispatched through EventManager on AuctionManager rather than sent as a PureMVC
    /// notification.
    /// </summary>
    public const string AUCTION_REFETCH_INFO = "AUCTION_REFETCH_INFO";
    public const string AUCTION_GET_INFO_COMPLETE = "AUCTION_GET_INFO_COMPLETE";
    public const string AUCTION_INFO_DIRTY = "AUCTION_INFO_DIRTY";
    public const string AUCTION_SORT_LIST = "AUCTION_SORT_LIST";
    public const string AUCTION_OPEN_PUT_PAGE = "AUCTION_OPEN_PUT_PAGE";
    public const string AUCTION_SHOW_BUY_RESULT = "AUCTION_SHOW_BUY_RESULT";


    public const string AUCTION_UPDATE_PAGE_BUY = "AUCTION_UPDATE_PAGE_BUY";
    public const string AUCTION_UPDATE_PAGE_SOLD = "AUCTION_UPDATE_PAGE_SOLD";

}
