namespace NetProtocol
{
	/// <summary>
	/// Repeats the action type; result 0 success, 1 to 3 failures.
	/// </summary>
	public class GuildManageResp
	{
		// 请求动作类型
		public byte type;
		// 请求操作结果: 0 成功, 1没有会长权限, 2没有公会, 3申请列表中无此人
		public byte result;
	}
}
