/*
 * Carries one long player id for the gemstone query.
 */
namespace NetProtocol
{
	public class GemstoneInfoReq
	{
		// 角色Id
		public long player_id;
	}
}
