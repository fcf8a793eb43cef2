/*
 * Single byte status returned after an activity compose attempt.
 */
namespace NetProtocol
{
	public class GoodsActivityComposeGoodsResp
	{
		// 返回结果
		public byte status;
	}
}
