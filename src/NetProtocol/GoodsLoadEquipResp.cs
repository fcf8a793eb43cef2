namespace NetProtocol
{
	/// <summary>
	/// Reports the swap: both items' unique id, config id and original cell.
	/// </summary>
	public class GoodsLoadEquipResp
	{
		// 装备升阶结果
		public short status;
		// 旧装备唯一Id
		public long old_equip_id;
		// 旧装备配置Id
		public long old_equip_cfg_id;
		// 旧装备原始格子
		public short old_equip_cell;
		// 新装备唯一Id
		public long new_equip_id;
		// 新装备配置Id
		public long new_equip_cfg_id;
		// 新装备原始格子
		public short new_equip_cell;
	}
}
