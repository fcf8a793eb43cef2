/*
 * Short manor id and an int bid price.
 */
namespace NetProtocol
{
	public class GuildManorApplyReq
	{
		// manor_id
		public short manor_id;
		// 要出价的价钱
		public int price;
	}
}
