/*
 * Same single field as the list update: DecomposeList entries.
 */
namespace NetProtocol
{
	public class GoodsDecomposeSelectResp
	{
		// 查询到的物品
		public DecomposeList[] list;
	}
}
