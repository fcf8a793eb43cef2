/*
 * Names a long compose rule id and a byte repetition count.
 */
namespace NetProtocol
{
	public class GoodsActivityComposeGoodsReq
	{
		// 合成规则id
		public long compose_id;
		// 合成次数
		public byte compose_num;
	}
}
