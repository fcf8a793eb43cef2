/*
 * No fields; nothing accompanies this message.
 */
namespace NetProtocol
{
	public class GuildManorAwardReq
	{
	}
}
