namespace NetProtocol
{
	/// <summary>
	/// status 1 success, 2 item not in storage, 3 bag full.
	/// </summary>
	public class GoodsMoveStoreToBagResp
	{
		// 1成功 2仓库没有物品 3背包满
		public byte status;
	}
}
