/// <summary>
/// Where a worn item sits (GoodsInfoList.location); InvGameItem.slot maps it to its Slot.
/// src/ gives no values: declaration order from 1, as Slot numbers the same places.
/// </summary>
public enum GoodsLocation
{
	EQUIPMENT_WEAPON = 1,
	EQUIPMENT_HELMET,
	EQUIPMENT_ARMOR,
	EQUIPMENT_MEDAL,
	EQUIPMENT_NECKLACE,
	EQUIPMENT_RING_LEFT,
	EQUIPMENT_RING_RIGHT,
	EQUIPMENT_BRACELET_LEFT,
	EQUIPMENT_BRACELET_RIGHT,
	EQUIPMENT_SPECIAL_RING,
	GEM_P_ATK,
	GEM_M_ATK,
	GEM_SPELL_ATK,
	GEM_P_DEF,
	GEM_M_DEF,
	MOUNT_EQUIPMENT_HORSE_1,
	MOUNT_EQUIPMENT_HORSE_2,
	MOUNT_EQUIPMENT_HORSE_3,
	MOUNT_EQUIPMENT_NEIGONG,
}
