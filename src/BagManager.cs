using Config;

/// <summary>
/// Backpack item kinds for the tips: BagGoodTypeMainExt are item types (Goodscfg.type),
/// BagGoodTypeExt subtypes, as ConfigGroup.GOODS_TYPE_* / GOODS_SUBTYPE_* number them.
/// </summary>
public class BagManager
{
	public enum BagGoodTypeMainExt
	{
		BAG_BUSS_EQUIP = ConfigGroup.GOODS_TYPE_EQUIP,
		// Items with a stone level that strengthen gear: the stone type.
		BAG_BUSS_EQUIPSTRENGTHENHELPER = ConfigGroup.GOODS_TYPE_STONE,
		BAG_BUSS_MOUNTEQUIP = ConfigGroup.GOODS_TYPE_MOUNT_EQUIP,
		// src/ gives no value: next in declaration order.
		BAG_BUSS_RUNE,
	}

	public enum BagGoodTypeExt
	{
		// The stone subtype that carries no stats.
		BAG_EQUIT_ATTACHED_TYPE_JEWL = ConfigGroup.GOODS_SUBTYPE_STONE_EXP,
		// src/ gives no value: next in declaration order.
		BAG_EQPUIT_RUNE_TYPE,
	}
}
