/*
 * Returns the remaining cell count as one byte, so 0 to 255.
 */
namespace NetProtocol
{
	public class GoodsStoneOpenCellResp
	{
		// 剩余格子数
		public byte cell_num;
	}
}
