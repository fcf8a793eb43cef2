/*
 * Single int field identifying the equipment this message concerns.
 */
namespace NetProtocol
{
	public class EquipReplaceRenewReq
	{
		// 装备id
		public int equip;
	}
}
