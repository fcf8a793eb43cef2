/*
 * Empty request class without any members.
 */
namespace NetProtocol
{
	public class GuildManorInfoReq
	{
	}
}
