/*
 * No fields, so an instance has nothing to set.
 */
namespace NetProtocol
{
	public class MemberListReq
	{
	}
}
