/*
 * Fieldless request; nothing but the type is sent.
 */
namespace NetProtocol
{
	public class GuildDetailInfoReq
	{
	}
}
