/*
 * Returns GuildIdName pairs for guilds that sent invitations.
 */
namespace NetProtocol
{
	public class RelationshipBeinvoteListResp
	{
		// 发出邀请的公会名称和id
		public GuildIdName[] invote_guild_id;
	}
}
