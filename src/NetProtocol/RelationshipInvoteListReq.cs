/*
 * Array of long ids for guilds already invited.
 */
namespace NetProtocol
{
	public class RelationshipInvoteListReq
	{
		// 已发出邀请列表
		public long[] invote_guild_id;
	}
}
