namespace NetProtocol
{
	/// <summary>
	/// Bought and total cell counts both update the item table; status 1 success, 2 failure.
	/// </summary>
	public class GoodsBuyCellResp
	{
		// 成功购买的格子数，需要更新物品表信息
		public byte vip_cell;
		// 总格子数，需要更新物品表信息
		public short total_num;
		// 1成功 2失败
		public byte status;
	}
}
