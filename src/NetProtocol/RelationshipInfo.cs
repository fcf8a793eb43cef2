namespace NetProtocol
{
	/// <summary>
	/// relationship 1 is ally, 2 is enemy.
	/// </summary>
	public class RelationshipInfo
	{
		// 动作关系：1盟友, 2仇人
		public byte relationship;
		// 公会信息
		public GuildInfo guild_info;
	}
}
