namespace NetProtocol
{
	/// <summary>
	/// One player row in the dungeon ranking.
	/// </summary>
	public class GuildDungeonRankRankPlayer
	{
		// 名次
		public byte rank;
		// 玩家Id
		public long player_id;
		// vip等级
		public short vip;
		// 积分
		public long score;
		// 玩家名字
		public string name;
	}
}
