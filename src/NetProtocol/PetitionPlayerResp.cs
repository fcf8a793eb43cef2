namespace NetProtocol
{
	/// <summary>
	/// A player's application, with names and ids on both sides.
	/// </summary>
	public class PetitionPlayerResp
	{
		// 申请的公会Id
		public int guild_id;
		// 申请公会的角色id
		public long player_id;
		// 角色昵称
		public string nick_name;
		// 公会名字
		public string guild_name;
	}
}
