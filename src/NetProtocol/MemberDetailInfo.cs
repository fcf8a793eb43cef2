namespace NetProtocol
{
	/// <summary>
	/// Member details; status 0 online, 1 offline; position 1 leader down to 4 member.
	/// </summary>
	public class MemberDetailInfo
	{
		// id
		public long id;
		// 等级
		public int level;
		// 性别
		public byte sex;
		// 职业
		public short career;
		// 总共贡献值
		public int donate;
		// 在线状态 0在线, 1离线
		public byte status;
		// 职位 1 会长 2 副会长 3长老 4普通成员
		public byte position;
		// 名字
		public string name;
		// 每日贡献剩余值
		public DonateCountInfo[] donate_count;
	}
}
