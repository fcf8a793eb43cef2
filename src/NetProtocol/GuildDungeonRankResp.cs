/*
 * Wraps an array of GuildDungeonRankRankPlayer rank entries.
 */
namespace NetProtocol
{
	public class GuildDungeonRankResp
	{
		// 数组
		public GuildDungeonRankRankPlayer[] rank_players;
	}
}
