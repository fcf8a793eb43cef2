namespace NetProtocol
{
	/// <summary>
	/// Full guild record; manor_name is empty when there is no territory, and notice_change_time 0
	/// allows an edit now.
	/// </summary>
	public class GuildDetailInfo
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
		// 当前建设值
		public long cur_build_value;
		// 当前资金
		public long cur_fund_value;
		// 会长id
		public long master_id;
		// 开启审核 0 关闭 1打开
		public byte is_open_check;
		// 改变公告时间 0代表立即能改
		public int notice_change_time;
		// 会长名字
		public string master_name;
		// 公会名字
		public string name;
		// 领地名字，没有领地则为空
		public string manor_name;
		// 公告
		public string notice;
	}
}
