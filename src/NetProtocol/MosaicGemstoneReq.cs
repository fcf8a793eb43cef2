namespace NetProtocol
{
	/// <summary>
	/// Sets gem goodsid into cell inside gem column column.
	/// </summary>
	public class MosaicGemstoneReq
	{
		// 宝石栏序号
		public short column;
		// 宝石格子
		public short cell;
		// 宝石物品ID
		public long goodsid;
	}
}
