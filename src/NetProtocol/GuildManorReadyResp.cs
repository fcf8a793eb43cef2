namespace NetProtocol
{
	/// <summary>
	/// status 0 invalid, 1 time remaining, 2 now open.
	/// </summary>
	public class GuildManorReadyResp
	{
		// 0 非法操作 1通知前线剩余时间 2通知前线现在开放了
		public byte status;
	}
}
