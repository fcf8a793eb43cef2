namespace NetProtocol
{
	/// <summary>
	/// result 0 success, 1 failure; returns the claim time.
	/// </summary>
	public class ClashGetRewardResp
	{
		// 结果 0:成功 1:失败
		public byte result;
		// 领取时间
		public int rank_reward_time;
	}
}
