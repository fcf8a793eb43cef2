/*
 * Holds one string, the name for the new guild.
 */
namespace NetProtocol
{
	public class GuildCreateReq
	{
		// 名称
		public string name;
	}
}
