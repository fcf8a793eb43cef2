/*
 * Short column index and short cell index of a gemstone slot.
 */
namespace NetProtocol
{
	public class TearDownGemstoneReq
	{
		// 宝石栏序号
		public short column;
		// 宝石格子
		public short cell;
	}
}
