/*
 * Carries the gemstone's long unique id for the lock operation.
 */
namespace NetProtocol
{
	public class GoodsStoneLockOperationReq
	{
		// id，宝石唯一ID
		public long id;
	}
}
