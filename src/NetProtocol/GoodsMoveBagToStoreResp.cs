/*
 * Single byte status; the field comment lists its codes.
 */
namespace NetProtocol
{
	public class GoodsMoveBagToStoreResp
	{
		// （2成功，3仓库满，4背包没有物品）
		public byte status;
	}
}
