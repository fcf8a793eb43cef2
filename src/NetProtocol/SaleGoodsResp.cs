/*
 * Single byte result returned for the sale.
 */
namespace NetProtocol
{
	public class SaleGoodsResp
	{
		// 结果
		public byte result;
	}
}
