/*
 * Returns an int count of compositions performed.
 */
namespace NetProtocol
{
	public class GoodsComposeGoodsAutoResp
	{
		// 合成次数
		public int num;
	}
}
