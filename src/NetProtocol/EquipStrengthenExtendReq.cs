namespace NetProtocol
{
	/// <summary>
	/// Extends strengthening between two items; type 1 is one item, 2 is the whole body.
	/// </summary>
	public class EquipStrengthenExtendReq
	{
		// 目标装备
		public int extend_equip_id;
		// 当前装备
		public int equip_id;
		// 强化类型 1单件装备强化 2全身装备强化
		public byte type;
	}
}
