/*
 * Holds an array of long ids moved from bag to store together.
 */
namespace NetProtocol
{
	public class GoodsMoveBagToStoreReq
	{
		public long[] ids;
	}
}
