namespace NetProtocol
{
	/// <summary>
	/// Dungeon settlement row: rank, score and three kinds of reward.
	/// </summary>
	public class GuildDungeonPlayerReward
	{
		// 名次
		public byte rank;
		// 玩家Id
		public long player_id;
		// vip等级
		public short vip;
		// 积分
		public long score;
		// 排名奖励
		public short rank_reward;
		// 参与奖励
		public short join_reward;
		// 吃瓜群众奖励
		public short crowd_reward;
		// 玩家名字
		public string name;
	}
}
