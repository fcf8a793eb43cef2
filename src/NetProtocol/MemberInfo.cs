namespace NetProtocol
{
	/// <summary>
	/// Member row; status 0 online, 1 offline; position 1 to 4.
	/// </summary>
	public class MemberInfo
	{
		// id
		public long id;
		// 等级
		public int level;
		// 性别
		public byte sex;
		// 职业
		public short career;
		// 贡献值
		public int donate;
		// 每日捐献值
		public int today_donate;
		// 在线状态 0在线, 1离线
		public byte status;
		// 职位 1 会长 2 副会长 3长老 4普通成员
		public byte position;
		// 总战力
		public int combat;
		// 离线时间 上次退出游戏时间
		public long offine_time;
		// 卡等级
		public byte card;
		// vip等级
		public byte vip;
		// 姓名
		public string name;
	}
}
