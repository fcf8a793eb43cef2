namespace NetProtocol
{
	/// <summary>
	/// Repeats opear; result 0 success, 1 to 6 failures.
	/// </summary>
	public class RelationshipManageResp
	{
		// 动作类型
		public byte opear;
		// 操作结果: 0成功, 1没有操作权限, 2没有公会, 3盟友数达到上限, 4仇敌数达到上限, 5邀请盟友关系已存在, 6邀请仇敌关系已存在
		public byte result;
		// 所有操作公会的id
		public long[] gids;
	}
}
