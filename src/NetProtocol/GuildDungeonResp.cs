/*
 * Int reset time plus an array of boss progress records.
 */
namespace NetProtocol
{
	public class GuildDungeonResp
	{
		// 地宫重置时间
		public int reset_time;
		// 地宫boss列表
		public GuildDungeonProgress[] boss_list;
	}
}
