namespace NetProtocol
{
	/// <summary>
	/// result 0 success; pids is an empty array when the list is cleared.
	/// </summary>
	public class MemberManageResp
	{
		// 动作类型
		public byte type;
		// 操作结果: 0成功, 1没有操作权限, 2公会为空, 3序列化错误，4无此人
		public byte result;
		// 批准的玩家Id，如果清空则为空数组
		public long[] pids;
	}
}
