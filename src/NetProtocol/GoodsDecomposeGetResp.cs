/*
 * One status byte describing the outcome of the one-click claim.
 */
namespace NetProtocol
{
	public class GoodsDecomposeGetResp
	{
		// 2分解一键领取成功 3未开启一键领取
		public byte status;
	}
}
