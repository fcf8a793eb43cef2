/*
 * Names two int equipment ids: the source equipment and a child equipment.
 */
namespace NetProtocol
{
	public class EquipAttrExtendReq
	{
		// 要被提取的装备id
		public int equip_id;
		// 子装备id
		public int child_equip_id;
	}
}
