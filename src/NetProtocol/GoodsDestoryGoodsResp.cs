namespace NetProtocol
{
	/// <summary>
	/// status is 1 on success and 2 on failure.
	/// </summary>
	public class GoodsDestoryGoodsResp
	{
		// 1成功 2失败
		public byte status;
	}
}
