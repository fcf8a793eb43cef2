/*
 * Wraps an array of DonateList member donation entries.
 */
namespace NetProtocol
{
	public class MemberDonateDayListResp
	{
		// 玩家捐献列表
		public DonateList[] list;
	}
}
