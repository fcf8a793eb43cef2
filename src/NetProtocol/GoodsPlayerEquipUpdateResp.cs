/*
 * Array of GoodsInfoList records replacing the player's equipment entries.
 */
namespace NetProtocol
{
	public class GoodsPlayerEquipUpdateResp
	{
		// 物品包裹信息(replace)
		public GoodsInfoList[] goods_list;
	}
}
