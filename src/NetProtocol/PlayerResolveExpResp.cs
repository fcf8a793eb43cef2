/*
 * Carries one long amount of dungeon experience.
 */
namespace NetProtocol
{
	public class PlayerResolveExpResp
	{
		// 副本经验数量
		public long num;
	}
}
