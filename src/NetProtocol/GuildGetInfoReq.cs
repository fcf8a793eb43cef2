/*
 * Carries one long guild id to look up.
 */
namespace NetProtocol
{
	public class GuildGetInfoReq
	{
		// id
		public long guildid;
	}
}
