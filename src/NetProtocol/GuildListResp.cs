namespace NetProtocol
{
	/// <summary>
	/// One page of guilds, with the page and page count.
	/// </summary>
	public class GuildListResp
	{
		// 当前页码
		public short page;
		// 总页数
		public short total_page;
		// 公会信息列表
		public GuildInfo[] list;
	}
}
