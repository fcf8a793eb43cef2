/*
 * No members, so the request carries no data.
 */
namespace NetProtocol
{
	public class GuildInvoteListForMasterReq
	{
	}
}
