namespace NetProtocol
{
	/// <summary>
	/// Here 0 means success, unlike replies where 1 means success.
	/// </summary>
	public class GoodsGetGuildMedalResp
	{
		// 0 领取成功 1领取失败 2背包已满 3 还没有公会 4今天已经领取过
		public byte status;
	}
}
