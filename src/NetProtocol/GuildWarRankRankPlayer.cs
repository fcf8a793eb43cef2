namespace NetProtocol
{
	/// <summary>
	/// War ranking row; score here is a short, unlike the long in the dungeon rank.
	/// </summary>
	public class GuildWarRankRankPlayer
	{
		// 名次
		public byte rank;
		// 玩家Id
		public long player_id;
		// vip等级
		public short vip;
		// 积分
		public short score;
		// 玩家名字
		public string name;
	}
}
