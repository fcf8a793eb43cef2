// Mall messages and structures, written from their callers: public fields in wire order.
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	public class MallBuyshopReq
	{
		public long shopid;
		public int number;
		public byte currency_no;
	}

	public class MallBuyshopResp
	{
		public int result;
		public int type;
		public MallShopInfo shopinfo;
	}

	public class MallChangeResp
	{
		public int type;
	}

	public class MallRefreshInfromResp
	{
	}

	public class MallShoplistReq
	{
		public byte type;
	}

	public class MallShoplistResp
	{
		public MallShopInfo[] list;
		public int type;
	}
}
