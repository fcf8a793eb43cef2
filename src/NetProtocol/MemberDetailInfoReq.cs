/*
 * Empty request that carries no fields.
 */
namespace NetProtocol
{
	public class MemberDetailInfoReq
	{
	}
}
