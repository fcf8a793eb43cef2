/*
 * Member id, byte donation kind, and an int donated amount.
 */
namespace NetProtocol
{
	public class GuildDonateList
	{
		// 玩家Id
		public long member_id;
		// 捐献类型
		public byte donate_type;
		// 捐献数量
		public int donate_count;
	}
}
