/*
 * Mirror of the bag-to-store request: an array of long ids.
 */
namespace NetProtocol
{
	public class GoodsMoveStoreToBagReq
	{
		public long[] ids;
	}
}
