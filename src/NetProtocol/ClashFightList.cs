/*
 * Pairs an int rank with the long id of a player.
 */
namespace NetProtocol
{
	public class ClashFightList
	{
		// 排名
		public int rank;
		// 玩家ID
		public long player_id;
	}
}
