namespace NetProtocol
{
	/// <summary>
	/// result 0 success; 2 means the leader cannot quit.
	/// </summary>
	public class GuildQuitResp
	{
		// 操作结果: 0成功, 1玩家没有公会, 2会长不能退出公会
		public byte result;
	}
}
