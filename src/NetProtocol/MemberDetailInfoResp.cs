/*
 * Wraps a single MemberDetailInfo record in one field.
 */
namespace NetProtocol
{
	public class MemberDetailInfoResp
	{
		public MemberDetailInfo info;
	}
}
