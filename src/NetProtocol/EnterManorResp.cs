namespace NetProtocol
{
	/// <summary>
	/// result 0 success; 1 to 3 are failures.
	/// </summary>
	public class EnterManorResp
	{
		// 玩家进入领地结果: 0 成功, 1 不在领地开启时间内, 2还没公会, 3没有占领领地
		public byte result;
	}
}
