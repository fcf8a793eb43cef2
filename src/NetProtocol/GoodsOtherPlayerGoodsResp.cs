/*
 * Echoes the player id alongside that player's GoodsInfoList array.
 */
namespace NetProtocol
{
	public class GoodsOtherPlayerGoodsResp
	{
		// 玩家id
		public long id;
		// 物品列表
		public GoodsInfoList[] goods_list;
	}
}
