// Goods messages and structures, written from their callers: public fields in wire order.
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	/// <summary>
	/// One goods entry; both property arrays hold nested records, so the two classes below are part
	/// of this message's layout too.
	/// </summary>
	public class GoodsInfoList
	{
		public long id;
		public byte strengthen;
		public RandPropertyList[] rand_property_list;
		public int is_random;
		public int lock_status;
		public int stone_lv;
		public short location;
		public long goods_id;
		public short total;
		public short bind;
		public GoodsPropertyList[] property_list;
		public int remain_strengthen;
		public int exp;
	}

	public class GoodsPropertyList
	{
		public byte key;
		public long value;
	}

	/// <summary>
	/// Like GoodsPropertyList, a byte key with a long value, plus is_best and type.
	/// </summary>
	public class RandPropertyList
	{
		public byte key;
		public int is_best;
		public long value;
		public int type;
	}
}
