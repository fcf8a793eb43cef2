/*
 * Groups last claim time, rank and an array of reward entries.
 */
namespace NetProtocol
{
	public class ClashRankReward
	{
		// 上次领取时间
		public int get_time;
		// 排名
		public int rank;
		// 奖励物品
		public ClashRewardInfo[] reward_list;
	}
}
