namespace NetProtocol
{
	/// <summary>
	/// result 0 claimed; 1 to 4 are failures.
	/// </summary>
	public class GuildManorAwardResp
	{
		// 玩家进入领地结果: 0 领取成功, 1 今天不能领取, 2没有不够领取的资格, 3还没公会, 4没有领地
		public byte result;
	}
}
