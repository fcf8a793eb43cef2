namespace NetProtocol
{
	/// <summary>
	/// status 1 success; sell_coin is earned, cur_coin is the new balance.
	/// </summary>
	public class GoodsSellGoodsResp
	{
		// 1出售成功 2物品不存在 3可交易数为0
		public short status;
		// 出售物品获得的铜钱数目
		public int sell_coin;
		// 铜钱数目
		public int cur_coin;
	}
}
