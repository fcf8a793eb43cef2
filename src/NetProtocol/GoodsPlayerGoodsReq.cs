/*
 * One short location code selects which container is requested.
 */
namespace NetProtocol
{
	public class GoodsPlayerGoodsReq
	{
		// 背包
		public short location;
	}
}
