namespace NetProtocol
{
	/// <summary>
	/// Same fields as ClashInfoResp, but fight_log is one entry, not an array.
	/// </summary>
	public class ClashNewInfoResp
	{
		// 排名
		public int rank;
		// 剩余的次数
		public int remain_count;
		// 可以挑战的最大次数
		public int max_count;
		// 购买的次数
		public int buy_count;
		// 连胜次数
		public int win_count;
		// 排名奖励
		public ClashRankReward rank_reward;
		// 可挑战的对手列表
		public ClashFightList[] fight_list;
		// 战斗记录
		public ClashFightLog fight_log;
	}
}
