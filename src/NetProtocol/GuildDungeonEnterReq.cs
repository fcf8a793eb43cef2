/*
 * No fields, so constructing it needs no values.
 */
namespace NetProtocol
{
	public class GuildDungeonEnterReq
	{
	}
}
