namespace NetProtocol
{
	/// <summary>
	/// result 0 invalid, 1 success, 2 bag full, 3 no reward configured.
	/// </summary>
	public class GuildDungeonRewardResp
	{
		// 0非法 1成功2背包已满 3没有配置奖励
		public byte result;
		// 玩家的结算积分和奖励
		public GuildDungeonPlayerReward[] player_reward;
	}
}
