// Mysterious messages and structures, written from their callers: public fields in wire order.
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	public class MysteriousFreeTimesResp
	{
		/// <summary>
		/// free_times and next_cd also appear in MysteriousShopInfoResp, but in the other order, so
		/// the two bodies cannot share one layout.
		/// </summary>
		public int free_times;
		public int next_cd;
	}

	public class MysteriousLuckyChangeResp
	{
	}

	public class MysteriousShopBuyReq
	{
		/// <summary>
		/// A long, the same width as ShopInfo.shopid, so a shop entry's id can be sent back here
		/// without narrowing.
		/// </summary>
		public long which_shopid;
	}

	public class MysteriousShopBuyResp
	{
	}

	public class MysteriousShopInfoResp
	{
		public int refresh_cost_value;
		public string refresh_cost_type;
		public int next_cd;
		public int free_times;
		public ShopInfo[] shop_data;
	}

	public class MysteriousShopLuckyResp
	{
		public LuckyInfo[] lucky_data;
	}

	public class MysteriousShopRefreshReq
	{
		public int refresh_way;
	}

	public class MysteriousShopRefreshResp
	{
	}
}
