/*
 * Reports equipment id, slot index, and the attribute before and after.
 */
namespace NetProtocol
{
	public class EquipReplaceResp
	{
		// 装备ID
		public int equip_id;
		// 替换属性的位置下标
		public byte index;
		// 替换的属性
		public RandPropertyList old_attr;
		// 替换的属性
		public RandPropertyList new_attr;
	}
}
