/*
 * Compose rule id plus a byte count, capped at 255 by its type.
 */
namespace NetProtocol
{
	public class GoodsComposeGoodsReq
	{
		// 物品合成规则Id
		public long compose_id;
		// 合成数量
		public byte compose_num;
	}
}
