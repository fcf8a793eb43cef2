/*
 * Byte action type applied to an array of player ids.
 */
namespace NetProtocol
{
	public class MemberManageReq
	{
		// 动作类型
		public byte type;
		// 玩家Id列表
		public long[] pids;
	}
}
