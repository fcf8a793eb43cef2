namespace NetProtocol
{
	/// <summary>
	/// result 0 applied; 1 to 4 are failures.
	/// </summary>
	public class GuildManorApplyResp
	{
		// 玩家进入领地结果: 0 申请成功, 1 不在领地开启时间内, 2没有不够领取的资格, 3还没公会, 4没有领地
		public byte result;
	}
}
