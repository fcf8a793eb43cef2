/*
 * Carries the int progress stage whose reward is claimed.
 */
namespace NetProtocol
{
	public class GuildDungeonGuildRewardReq
	{
		// 领取帮派进度
		public int process;
	}
}
