namespace NetProtocol
{
	/// <summary>
	/// type 0 gold ingots, 1 copper coins, 2 items.
	/// </summary>
	public class DonateCurrencyReq
	{
		// 捐献类型: 0 元宝捐献,1 铜钱捐献,2道具捐献
		public byte type;
		// 当日捐献数量
		public int amount;
	}
}
