/*
 * Array of IdTime entries pairing guild ids with invite times.
 */
namespace NetProtocol
{
	public class GuildInvoteListForPlayerResp
	{
		// 邀请列表
		public IdTime[] gids;
	}
}
