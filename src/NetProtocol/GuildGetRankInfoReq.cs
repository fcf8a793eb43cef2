/*
 * Declares nothing; the type by itself forms the request.
 */
namespace NetProtocol
{
	public class GuildGetRankInfoReq
	{
	}
}
