/*
 * Identifies the item to destroy by its long unique id.
 */
namespace NetProtocol
{
	public class GoodsDestoryGoodsReq
	{
		// 物品唯一ID
		public long id;
	}
}
