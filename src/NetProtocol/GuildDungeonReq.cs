/*
 * Empty message class with no fields.
 */
namespace NetProtocol
{
	public class GuildDungeonReq
	{
	}
}
