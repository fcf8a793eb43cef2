/*
 * Wraps an array of GoodsUseCd entries, each a config id with time.
 */
namespace NetProtocol
{
	public class GoodsInCdResp
	{
		// 剩余时间
		public GoodsUseCd[] goods;
	}
}
