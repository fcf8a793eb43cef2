/*
 * No fields are defined for this message.
 */
namespace NetProtocol
{
	public class GuildQuitReq
	{
	}
}
