namespace NetProtocol
{
	/// <summary>
	/// no 1 gold, 2 gold ingots; type holds the client code.
	/// </summary>
	public class Currency
	{
		// 与代码配合使用，1金币，2元宝
		public byte no;
		// 数量
		public int value;
		// 客户端用1C，2Y表示
		public string type;
	}
}
