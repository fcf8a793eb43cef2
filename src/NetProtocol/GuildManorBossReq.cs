/*
 * Declares no fields, so its body is empty.
 */
namespace NetProtocol
{
	public class GuildManorBossReq
	{
	}
}
