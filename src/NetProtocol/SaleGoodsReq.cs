/*
 * Carries an array of long ids to be sold.
 */
namespace NetProtocol
{
	public class SaleGoodsReq
	{
		public long[] id;
	}
}
