namespace NetProtocol
{
	/// <summary>
	/// Territory state: master, attacker, defender and applicants; apply_list is empty when none.
	/// </summary>
	public class ManorInfo
	{
		// 领地Id
		public short manor_id;
		// 领地倒计时时间
		public int capture_time;
		// 领地占领公会
		public GuildIdName master;
		// 攻击方公会
		public GuildIdName attacker;
		// 防守方公会
		public GuildIdName defender;
		// 申请占领的公会，包含最先成功抢占领地的公会，无则为空
		public GuildIdName[] apply_list;
	}
}
