namespace NetProtocol
{
	/// <summary>
	/// One invited or applying player with level, vip, power and invite time.
	/// </summary>
	public class InvoterInfo
	{
		// 角色id
		public long id;
		// 角色等级
		public int level;
		// 邀请时间
		public int time;
		// 职业
		public short career;
		// 角色性别
		public byte sex;
		// 角色vip等级卡等级
		public byte card;
		// 玩家vip等级
		public byte vip;
		// 玩家战力
		public long power;
		// 角色名称
		public string name;
	}
}
