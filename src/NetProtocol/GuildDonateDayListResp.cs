/*
 * Byte type selector with an array of GuildDonateList entries.
 */
namespace NetProtocol
{
	public class GuildDonateDayListResp
	{
		// id，0铜钱，1元宝，2科技
		public byte type;
		// 玩家捐献列表
		public GuildDonateList[] list;
	}
}
