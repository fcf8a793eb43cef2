/*
 * One int field holding the guild's total completion time.
 */
namespace NetProtocol
{
	public class GuildDungeonFinishTimeResp
	{
		// 帮派总完成时间
		public int time;
	}
}
