/*
 * Returns GuildIdName pairs for the invited guilds.
 */
namespace NetProtocol
{
	public class RelationshipInvoteListResp
	{
		// 邀请公会名称和id
		public GuildIdName[] invote_guild_id;
	}
}
