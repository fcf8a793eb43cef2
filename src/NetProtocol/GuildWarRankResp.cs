/*
 * Wraps an array of GuildWarRankRankPlayer entries.
 */
namespace NetProtocol
{
	public class GuildWarRankResp
	{
		// 数组
		public GuildWarRankRankPlayer[] ranks;
	}
}
