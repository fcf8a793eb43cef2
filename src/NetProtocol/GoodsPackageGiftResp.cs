/*
 * Reports a goods id, a short count and an item array.
 */
namespace NetProtocol
{
	public class GoodsPackageGiftResp
	{
		// 获得的物品配置ID
		public int goods_id;
		// 获得物品的数量
		public short num;
		// 物品列表
		public GiftTypeNumIsbind[] goods;
	}
}
