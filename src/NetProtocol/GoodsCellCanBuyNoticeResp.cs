/*
 * Carries a short count of cells that may still be bought.
 */
namespace NetProtocol
{
	public class GoodsCellCanBuyNoticeResp
	{
		// 最大可购买物品格子数量
		public short cell_num;
	}
}
