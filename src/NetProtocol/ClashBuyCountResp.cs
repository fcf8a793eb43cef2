namespace NetProtocol
{
	/// <summary>
	/// result 0 success, 1 not enough money, 2 purchase limit reached.
	/// </summary>
	public class ClashBuyCountResp
	{
		// 购买结果 0 成功  1 钱不够 2 已达最大购买次数
		public byte result;
		// 花费的元宝
		public int buy;
		// 剩余的次数
		public int remain_count;
		// 可以挑战的最大次数
		public int max_count;
		// 购买的次数
		public int buy_count;
	}
}
