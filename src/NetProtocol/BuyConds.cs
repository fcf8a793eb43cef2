namespace NetProtocol
{
	/// <summary>
	/// One purchase condition: type, operator code and value.
	/// </summary>
	public class BuyConds
	{
		// 条件类型
		public byte type;
		// 操作码
		public byte opear;
		// 条件值
		public long value;
	}
}
