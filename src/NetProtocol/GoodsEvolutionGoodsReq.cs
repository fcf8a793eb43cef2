/*
 * Target id, consumed material id, and an int consumed quantity.
 */
namespace NetProtocol
{
	public class GoodsEvolutionGoodsReq
	{
		// 要精炼成的物品Id
		public long dest_id;
		// 被消耗材料的物品Id
		public long src_id;
		// 被消耗材料的物品数量
		public int number;
	}
}
