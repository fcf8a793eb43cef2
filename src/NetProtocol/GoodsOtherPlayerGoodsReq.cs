/*
 * Identifies the other player by a long id.
 */
namespace NetProtocol
{
	public class GoodsOtherPlayerGoodsReq
	{
		// 玩家id
		public long id;
	}
}
