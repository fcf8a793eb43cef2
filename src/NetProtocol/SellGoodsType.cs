/*
 * Pairs a long unique item id with a short count.
 */
namespace NetProtocol
{
	public class SellGoodsType
	{
		// 物品si，出售物品的唯一ID
		public long id;
		// 出售物品数量
		public short num;
	}
}
