namespace NetProtocol
{
	/// <summary>
	/// result 0 success; 1 to 4 are failures.
	/// </summary>
	public class GuildCreateResp
	{
		// 请求操作结果: 0成功, 1已加入到公会, 2名称已存在, 3元宝不足, 4铜钱不足
		public byte result;
	}
}
