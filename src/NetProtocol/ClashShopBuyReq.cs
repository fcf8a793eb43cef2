/*
 * Picks an exchange entry by int id and a short quantity.
 */
namespace NetProtocol
{
	public class ClashShopBuyReq
	{
		// 要兑换的ID
		public int id;
		// 要兑换的数量
		public short num;
	}
}
