using Config;

/// <summary>
/// Item types (Goodscfg.type) that carry equipment stats, as ConfigGroup.GOODS_TYPE_* numbers them.
/// </summary>
public enum ItemType
{
	TYPE_EQUIP = ConfigGroup.GOODS_TYPE_EQUIP,
	TYPE_EQUIP_GEMSTONE = ConfigGroup.GOODS_TYPE_GEMSTONE,
	TYPE_EQUIP_MOUNT = ConfigGroup.GOODS_TYPE_MOUNT_EQUIP,
	// src/ gives no value: next in declaration order.
	TYPE_EQUIP_WINGS,
}
