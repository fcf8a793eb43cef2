/*
 * Array of long guild ids for received invitations.
 */
namespace NetProtocol
{
	public class RelationshipBeinvoteListReq
	{
		// 被邀请的公会id数组
		public long[] invote_guild_id;
	}
}
