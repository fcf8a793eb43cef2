/*
 * Carries the long configuration id of the medal item.
 */
namespace NetProtocol
{
	public class GoodsMedalUpgradeReq
	{
		// 勋章物品配置id
		public long medal_id;
	}
}
