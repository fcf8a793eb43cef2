/*
 * Echoes the three request values alongside a byte result code.
 */
namespace NetProtocol
{
	public class GoodsEvolutionGoodsResp
	{
		// 返回结果(1成功，2失败)
		public byte result;
		// 要精炼成的物品Id
		public long dest_id;
		// 被消耗材料的物品Id
		public long src_id;
		// 被消耗材料的物品数量
		public int number;
	}
}
