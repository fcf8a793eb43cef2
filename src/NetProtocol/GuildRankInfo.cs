namespace NetProtocol
{
	/// <summary>
	/// One guild's ranking row, including its total build value.
	/// </summary>
	public class GuildRankInfo
	{
		// 公会Id
		public long id;
		// 公会排名
		public short rank;
		// 公会等级
		public int level;
		// 公会累计建设值
		public int total_build_value;
		// 公会成员数量
		public int num_cur;
		// 公会名称
		public string guild_name;
	}
}
