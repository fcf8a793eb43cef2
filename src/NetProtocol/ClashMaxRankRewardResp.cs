/*
 * Holds previous and current best ranks plus an int reward amount.
 */
namespace NetProtocol
{
	public class ClashMaxRankRewardResp
	{
		// 之前最大的排名
		public int last_max_rank;
		// 当前最大的排名
		public int this_max_rank;
		// 奖励铜钱
		public int reward;
	}
}
