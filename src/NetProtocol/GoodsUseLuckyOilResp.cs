/*
 * Item id plus short lucky values before and after the change.
 */
namespace NetProtocol
{
	public class GoodsUseLuckyOilResp
	{
		// 物品唯一ID
		public long goods_id;
		// 以前的幸运值
		public short old_lucky_value;
		// 现在的幸运值
		public short new_lucky_value;
	}
}
