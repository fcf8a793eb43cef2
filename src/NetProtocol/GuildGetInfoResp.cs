/*
 * Wraps a single GuildInfo record in its only field.
 */
namespace NetProtocol
{
	public class GuildGetInfoResp
	{
		public GuildInfo info;
	}
}
