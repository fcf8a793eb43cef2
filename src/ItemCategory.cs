using Config;

/// <summary>
/// Item subtypes (Goodscfg.subtype) as ConfigGroup.GOODS_SUBTYPE_* numbers them.
/// </summary>
public enum ItemCategory
{
	// src/ gives no value: first in declaration order.
	MagicSoul,
	Weapon = ConfigGroup.GOODS_SUBTYPE_EQUIP_WEAPON,
}
