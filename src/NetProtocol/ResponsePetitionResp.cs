namespace NetProtocol
{
	/// <summary>
	/// result 0 success; 4 means the guild is full.
	/// </summary>
	public class ResponsePetitionResp
	{
		// 请求类型
		public byte type;
		// 请求的操作结果: 0成功, 1没有权限, 2没有公会, 3此玩家已被批准, 4公会成员数达到上限
		public byte result;
	}
}
