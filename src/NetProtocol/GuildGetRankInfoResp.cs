/*
 * Array of GuildRankInfo entries held in its only field.
 */
namespace NetProtocol
{
	public class GuildGetRankInfoResp
	{
		// 公会信息
		public GuildRankInfo[] guild_rank_info;
	}
}
