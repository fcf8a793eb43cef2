/// <summary>
/// Names the notifications that sell hall views send to SellHallMediator, plus the completion note
/// SellHallProxy sends when auction listings arrive; each value equals its constant's name.
/// </summary>
public class SellHallNotes
{
	public const string GET_AUCTION_INFO_BY_SEARCH = "GET_AUCTION_INFO_BY_SEARCH";
	public const string GET_AUCTION_INFO_COMP = "GET_AUCTION_INFO_COMP";
	public const string GET_AUCTION_INFO_BY_PAGE = "GET_AUCTION_INFO_BY_PAGE";
	public const string GET_AUCTION_INFO_BY_NAV_BTN = "GET_AUCTION_INFO_BY_NAV_BTN";
	public const string GET_AUCTION_INFO_BY_SUB_BTN = "GET_AUCTION_INFO_BY_SUB_BTN";
	public const string GET_AUCTION_INFO_BY_SORT = "GET_AUCTION_INFO_BY_SORT";
}
