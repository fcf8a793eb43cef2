using Config;

/// <summary>
/// Item types (Goodscfg.type) as ConfigGroup.GOODS_TYPE_* numbers them.
/// </summary>
public enum GoodsType
{
	EQUIPMENT_TYPE = ConfigGroup.GOODS_TYPE_EQUIP,
	// The one-key sell sorts worn gear, which is the equip type.
	E_GOODSTYPE_WEAPON = ConfigGroup.GOODS_TYPE_EQUIP,
	// src/ gives no value: the next number after the GOODS_TYPE_* ones.
	FAIRY_FORMATION_TYPE = ConfigGroup.GOODS_TYPE_GEMSTONE + 1,
}
