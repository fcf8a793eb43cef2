/*
 * Declares fashion replies; FashionHiddenResp has the same byte hidden_status field as
 * FashionHiddenReq, and FashionInfoResp lists FashionInfo entries, null until assigned.
 */
namespace NetProtocol
{
	public class FashionHiddenResp
	{
		public byte hidden_status;

		public FashionHiddenResp()
		{
		}
	}

	public class FashionInfoResp
	{
		public int power;
		public short login_days;
		public PlayerChangeInt64[] attrs;
		public FashionInfo[] fashion_info;

		public FashionInfoResp()
		{
		}
	}
}
