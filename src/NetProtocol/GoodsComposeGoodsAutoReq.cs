/*
 * Holds only the long id of the compose rule.
 */
namespace NetProtocol
{
	public class GoodsComposeGoodsAutoReq
	{
		// 合成规则id
		public long compose_id;
	}
}
