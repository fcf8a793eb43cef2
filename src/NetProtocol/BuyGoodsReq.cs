/*
 * Names a shop by int id and an item within it by long id.
 */
namespace NetProtocol
{
	public class BuyGoodsReq
	{
		// 商店ID
		public int shop_id;
		// 物品在商店的ID
		public long shop_item_id;
	}
}
