/*
 * Long guild id with its name; both have documented empty values.
 */
namespace NetProtocol
{
	public class GuildIdName
	{
		// 公会id，无则为0
		public long guildid;
		// 公会名称，无则为空
		public string guildname;
	}
}
