/*
 * One status byte reports the outcome of the stone operation.
 */
namespace NetProtocol
{
	public class GoodsEatStoneResp
	{
		// 操作结果
		public byte status;
	}
}
