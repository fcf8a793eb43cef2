/*
 * Empty type with no members to populate.
 */
namespace NetProtocol
{
	public class GuildDonateDayListReq
	{
	}
}
