/*
 * Carries an array of long ids to be decomposed in one request.
 */
namespace NetProtocol
{
	public class GoodsDecomposeReq
	{
		// id，要分解的id
		public long[] id;
	}
}
