namespace NetProtocol
{
	/// <summary>
	/// Reward item config id and count; bind holds the binding condition.
	/// </summary>
	public class ClashRewardInfo
	{
		// 奖励物品cfgID
		public long goodsid;
		// 数量
		public int num;
		// 绑定条件为2
		public byte bind;
	}
}
