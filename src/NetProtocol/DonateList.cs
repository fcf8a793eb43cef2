/*
 * Links a member's long id to that member's int donation value.
 */
namespace NetProtocol
{
	public class DonateList
	{
		// 玩家Id
		public long member_id;
		// 贡献值
		public int donate;
	}
}
