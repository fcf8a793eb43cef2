// Transaction messages and structures, written from their callers: public fields in wire order.
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	public class TransactionCancelGoodsReq
	{
		/// <summary>
		/// A byte slot index, 0 to 255, the same width as TransactionGoods.position.
		/// </summary>
		public byte postion;
	}

	public class TransactionCancelResp
	{
	}

	public class TransactionFinishResp
	{
	}

	public class TransactionGoods
	{
		public long id;
		public int gid;
		public int num;
		public GoodsInfoList info;
		/// <summary>
		/// position comes after info, so the whole GoodsInfoList is read before the slot is known.
		/// </summary>
		public byte position;
	}

	public class TransactionLinkResp
	{
		public string name2;
		public string name1;
	}

	public class TransactionRefreshGoodsResp
	{
		public TransactionGoods[] goods;
	}

	public class TransactionRefreshStateResp
	{
		public int state;
	}

	public class TransactionRequestInfoResp
	{
		public long invoter_id;
		public string invoter_name;
	}

	public class TransactionRequestReq
	{
		public long player_id;
	}

	public class TransactionRequestResp
	{
	}

	public class TransactionResponseReq
	{
		public long player_id;
		/// <summary>
		/// response is an int rather than a bool, so it can encode more than two answers.
		/// </summary>
		public int response;
	}
}
