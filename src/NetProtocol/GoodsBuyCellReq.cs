/*
 * One byte cell count, so a single request asks for at most 255.
 */
namespace NetProtocol
{
	public class GoodsBuyCellReq
	{
		// 要购买的格数，值大于0，且不超过剩余可购买的格数
		public byte vip_cell;
	}
}
