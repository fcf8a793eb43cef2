namespace NetProtocol
{
	/// <summary>
	/// Guild event with time in seconds; type is 1 to 8.
	/// </summary>
	public class EventInfo
	{
		// 时间,秒数
		public int time;
		// 1创建公会 2职位变化 3防守成功 4进入公会 5成员踢出 6科技捐献 7退出公会 8解除公会
		public byte type;
		// 数组
		public string[] data;
	}
}
