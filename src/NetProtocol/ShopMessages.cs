// Shop messages and structures, written from their callers: public fields in wire order.
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	public class BuyShopGoodsReq
	{
		public int shop_goods_id;
		/// <summary>
		/// num is a short, so one purchase can ask for at most 32767 of an item.
		/// </summary>
		public short num;
		public string cost_type;
	}

	public class ClientCurrency
	{
		public string type;
		public int value;
	}

	public class GetAuctionInfoReq
	{
		public short type;
		public short sub_type;
		public byte sort_way;
		public byte sort_type;
		public byte request_type;
		/// <summary>
		/// color is a byte array, so several values can be sent at once, while every other filter
		/// is a single number.
		/// </summary>
		public byte[] color;
		public string goods_name;
		/// <summary>
		/// page is a short and comes last, after the variable-length goods_name.
		/// </summary>
		public short page;
	}

	public class GetGiftReq
	{
		public int id;
	}

	public class GetGiftResp
	{
		public int result;
		public int id;
	}

	public class GiftListResp
	{
		public GiftInfo[] data;
	}

	public class LevelSaleBuyReq
	{
		public long shopid;
		/// <summary>
		/// no is a byte, the same width as WhichCurrencys.no, so a chosen currency row's number
		/// fits here unchanged.
		/// </summary>
		public byte no;
	}

	public class LevelSaleBuyResp
	{
		public int result;
		public long shopid;
	}

	public class LevelSaleListResp
	{
		public LevelSaleGoods[] list;
	}

	public class LuckyInfo
	{
		public int is_top;
		public int times;
		public long whoseid;
		public string whosename;
		public long goodsid;
		public string goodsname;
		public int currency_value;
		public string currency_type;
	}

	public class NewShopInfo
	{
		public int shop_id;
		public NewShopGoodsInfo[] shop_goods_info;
		public int next_refresh_time;
		public int refresh_times;
	}

	public class NewShopInfoResp
	{
		public NewShopInfo[] shop_info;
	}

	public class NumberLimit
	{
		public int number;
	}

	public class ProbabilityShopBuyReq
	{
		/// <summary>
		/// An int, while ShopInfo.shopid and MysteriousShopBuyReq.which_shopid are long, so an id
		/// above 2147483647 cannot be sent in this request.
		/// </summary>
		public int shopid;
	}

	public class ProbabilityShopBuyResp
	{
	}

	public class ProbabilityShopInfo
	{
		public int goodsid;
		public int number;
		/// <summary>
		/// currency_type is an int here but a string in ShopInfo, LuckyInfo, ClientCurrency and
		/// WhichCurrencys, so values from the two kinds cannot be compared directly.
		/// </summary>
		public int currency_type;
		public int currency_value;
		public int status;
		public int shopid;
	}

	public class ProbabilityShopInfoReq
	{
		/// <summary>
		/// type is a short in this request but an int in ProbabilityShopInfoResp and
		/// ProbabilityShopRefreshReq.
		/// </summary>
		public short type;
	}

	public class ProbabilityShopInfoResp
	{
		public int type;
		public int pay_times;
		public string refresh_currency_type;
		public int refresh_currency_value;
		public ProbabilityShopInfo[] probability_shop_info;
	}

	public class ProbabilityShopRefreshReq
	{
		public int type;
	}

	public class QuickBuyReq
	{
	}

	public class QuickBuyResp
	{
	}

	public class RefreshShopReq
	{
		public int shop_id;
	}

	public class RulesInfo
	{
		public int buycount;
		public int remaincount;
		public int rule_type;
	}

	public class ShopInfo
	{
		public string currency_type;
		public int currency_value;
		public long shopid;
		public long goodsid;
		public int number;
		public int cell;
		public int status;
		public int discount;
	}

	public class WhichCurrencys
	{
		public string currency_type;
		public int currency_value;
		public int currency_discount;
		public byte no;
	}
}
