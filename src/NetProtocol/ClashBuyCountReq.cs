/*
 * Carries one byte count, so at most 255 purchases per request.
 */
namespace NetProtocol
{
	public class ClashBuyCountReq
	{
		// 要购买次数
		public byte buy_count;
	}
}
