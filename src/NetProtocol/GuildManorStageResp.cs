namespace NetProtocol
{
	/// <summary>
	/// stage 0 to 3; can_reward 1 means a reward can be claimed.
	/// </summary>
	public class GuildManorStageResp
	{
		// 阶段0初始阶段 1分配阶段 2抢占期阶段 3开启期阶段
		public byte stage;
		// 时间倒计时
		public int time;
		// 分配阶段玩家是否可领奖 0不可以 1可领奖
		public byte can_reward;
	}
}
