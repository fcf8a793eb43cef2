/*
 * Carries the long id of the target guild.
 */
namespace NetProtocol
{
	public class GuildInvoteReq
	{
		// 公会id
		public long gid;
	}
}
