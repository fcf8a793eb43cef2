namespace NetProtocol
{
	/// <summary>
	/// status 2 is success; codes 3 to 7 are the failure reasons.
	/// </summary>
	public class GoodsDecomposeResp
	{
		// 2装备分解成功 3非装备类型不能分解 4装备不在分解表里面 5装备为免费期 6分解失败 7背包不足
		public byte status;
	}
}
