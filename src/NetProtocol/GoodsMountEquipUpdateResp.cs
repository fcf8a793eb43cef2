/*
 * Holds an array of GoodsInfoList records meant to replace existing ones.
 */
namespace NetProtocol
{
	public class GoodsMountEquipUpdateResp
	{
		// 物品包裹信息(replace)
		public GoodsInfoList[] goods_list;
	}
}
