namespace NetProtocol
{
	/// <summary>
	/// result 0 success; 4 means cooldown has not ended.
	/// </summary>
	public class GuildNoticeChangeResp
	{
		// 0成功 1失败 2没有加入公会 3没有权限 4t冷却时间未结束
		public byte result;
	}
}
