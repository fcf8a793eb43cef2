/*
 * Wraps an array of DecomposeList entries in one field.
 */
namespace NetProtocol
{
	public class GoodsDecomposeListUpdateResp
	{
		// 查询到的物品
		public DecomposeList[] list;
	}
}
