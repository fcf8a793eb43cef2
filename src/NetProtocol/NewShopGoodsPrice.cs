/*
 * Int value paired with a currency type given as a string.
 */
namespace NetProtocol
{
	public class NewShopGoodsPrice
	{
		// 值
		public int value;
		// 1：铜钱，2：元宝
		public string type;
	}
}
