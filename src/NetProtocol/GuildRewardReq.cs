/*
 * One byte configuration id selects the guild reward.
 */
namespace NetProtocol
{
	public class GuildRewardReq
	{
		// 公会奖励Id
		public byte cfg_id;
	}
}
