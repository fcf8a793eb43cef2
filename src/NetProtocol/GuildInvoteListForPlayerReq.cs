/*
 * Empty class; an instance holds no values.
 */
namespace NetProtocol
{
	public class GuildInvoteListForPlayerReq
	{
	}
}
