/*
 * Returns the claimed progress stages as an int array.
 */
namespace NetProtocol
{
	public class GuildDungeonGuildRewardResp
	{
		// 领取帮派进度
		public int[] process;
	}
}
