namespace NetProtocol
{
	/// <summary>
	/// type 0 is guild events, 1 is territory events.
	/// </summary>
	public class EvenListResp
	{
		// 0获取公会， 1 领地
		public byte type;
		// 事件列表
		public EventInfo[] list;
	}
}
