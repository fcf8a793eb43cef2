namespace NetProtocol
{
	/// <summary>
	/// Guild summary; manor_name is empty when the guild holds no territory.
	/// </summary>
	public class GuildInfo
	{
		// id
		public long id;
		// 公会等级
		public int level;
		// 当前成员数
		public int num_cur;
		// 最大成员数
		public int num_max;
		// 拥有领地
		public long manor_id;
		// 总战力
		public long combat;
		// 会长id
		public long master_id;
		// 公会名字
		public string name;
		// 会长名字
		public string master_name;
		// 领地名字，没有领地则为空
		public string manor_name;
	}
}
