namespace NetProtocol
{
	/// <summary>
	/// result 0 success; 1 to 3 are failures.
	/// </summary>
	public class GuildInvoteResp
	{
		// 邀请公会id
		public long gid;
		// 操作结果: 0成功, 1已有公会, 2公会人数已满 3领地不可为空
		public byte result;
	}
}
