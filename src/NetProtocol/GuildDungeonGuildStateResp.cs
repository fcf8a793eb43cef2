/*
 * Short VIP level of the killer and an int current progress.
 */
namespace NetProtocol
{
	public class GuildDungeonGuildStateResp
	{
		// 击杀帮派boss玩家vip等级
		public short lv;
		// 当前进度
		public int process;
	}
}
