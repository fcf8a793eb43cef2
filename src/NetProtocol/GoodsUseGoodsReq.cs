/*
 * Item's long unique id and an int quantity to use.
 */
namespace NetProtocol
{
	public class GoodsUseGoodsReq
	{
		// 物品唯一ID
		public long id;
		// 使用物品的数量
		public int num;
	}
}
