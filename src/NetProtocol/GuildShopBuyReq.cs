/*
 * Int shop entry id and a short purchase count.
 */
namespace NetProtocol
{
	public class GuildShopBuyReq
	{
		// 商店Id
		public int id;
		// 购买商店物品的次数
		public short num;
	}
}
