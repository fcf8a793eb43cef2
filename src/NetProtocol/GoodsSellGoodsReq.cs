/*
 * Array of SellGoodsType entries, each a unique id and count.
 */
namespace NetProtocol
{
	public class GoodsSellGoodsReq
	{
		// 列表
		public SellGoodsType[] sell_goods_list;
	}
}
