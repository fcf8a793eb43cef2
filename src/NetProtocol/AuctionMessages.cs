// Auction messages and structures, written from their callers: public fields in wire order.
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	/// <summary>
	/// No class in this file carries a Cmd binding; the auction types only declare fields.
	/// </summary>
	public class AuctionBuyReq
	{
		public long auction_item_id;
	}

	public class AuctionBuyResp
	{
		public int result;
	}

	/// <summary>
	/// This type has no fields, and neither does AuctionModifyResp below.
	/// </summary>
	public class AuctionInfoChangedResp
	{
	}

	/// <summary>
	/// page, type and param1 go out as shorts. AuctionInfoResp returns them as ints, in a different
	/// order, with max_page and the item list placed between them.
	/// </summary>
	public class AuctionInfoReq
	{
		public short page;
		public short type;
		public short param1;
	}

	public class AuctionInfoResp
	{
		public int page;
		public int max_page;
		public AuctionItemInfo[] sale_info_list;
		public int type;
		public int param1;
	}

	/// <summary>
	/// unit_price is an int here, while AuctionPutOnShelvesReq sends it as a long.
	/// </summary>
	public class AuctionItemInfo
	{
		public long auction_item_id;
		public GoodsInfoList info;
		public int unit_price;
		public string show_column1;
		public string show_column2;
		public string show_column3;
		public string show_column4;
		public long item_type;
		public int num;
		public long off_shelves_times;
		public string owner;
		public int vip;
		public byte card;
		public long owner_id;
	}

	public class AuctionLog
	{
		public long item_type;
		public int num;
		public string player_name;
		public int op_type;
		public int price;
		public int op_time;
	}

	public class AuctionModifyResp
	{
	}

	public class AuctionPutOffShelvesReq
	{
		public long auction_item_id;
	}

	public class AuctionPutOffShelvesResp
	{
		public int result;
	}

	/// <summary>
	/// item_num is a short, so a single listing holds at most 32767.
	/// </summary>
	public class AuctionPutOnShelvesReq
	{
		public long item_id;
		public short item_num;
		public long unit_price;
	}

	public class AuctionPutOnShelvesResp
	{
		public int result;
	}

	public class AuctionSelfInfoResp
	{
		public AuctionItemInfo[] self_sale_info_list;
	}

	public class AuctionSelfLogResp
	{
		public AuctionLog[] auction_self_logs;
	}
}
