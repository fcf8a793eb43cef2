/*
 * Identifies the equipment, the replacement source, and an attribute slot by byte index.
 */
namespace NetProtocol
{
	public class EquipReplaceReq
	{
		// 装备ID
		public int equip_id;
		// 装备替换ID
		public int equip_rep_id;
		// 替换属性的位置下标
		public byte index;
	}
}
