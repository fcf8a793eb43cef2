/*
 * Array of long role ids for the guild applicants.
 */
namespace NetProtocol
{
	public class PetitionPlayerReq
	{
		// 申请公会的角色id列表
		public long[] pids;
	}
}
