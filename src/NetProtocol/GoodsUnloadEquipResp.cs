namespace NetProtocol
{
	/// <summary>
	/// Unequip result with the destination cell and the old cell.
	/// </summary>
	public class GoodsUnloadEquipResp
	{
		// 卸除装备结果
		public short status;
		// 卸除的装备Id
		public long equip_id;
		// 卸除装备的物品Id
		public long goods_id;
		// 卸除时计算得到的目的格子下标
		public short cell;
		// 原来在装备背包的格子
		public short old_cell;
	}
}
