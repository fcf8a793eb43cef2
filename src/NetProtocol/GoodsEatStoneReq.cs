/*
 * Names the equipment and an array of stone id and count pairs.
 */
namespace NetProtocol
{
	public class GoodsEatStoneReq
	{
		// 装备ID
		public long id;
		// id，要吞噬的宝石
		public StoneIdNum[] stone_list;
	}
}
