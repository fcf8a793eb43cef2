/*
 * Single byte status field reporting the outcome of the request.
 */
namespace NetProtocol
{
	public class GoodsAddTestResp
	{
		// 1：成功
		public byte status;
	}
}
