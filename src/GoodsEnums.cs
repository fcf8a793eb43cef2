using Config;

/// <summary>
/// Goods colours (quality) as the goods table numbers them (ConfigGroup.GOODS_COLOR_*).
/// </summary>
public enum Quality
{
    WHITE = ConfigGroup.GOODS_COLOR_WHITE,
    GREEN = ConfigGroup.GOODS_COLOR_GREEN,
}

/// <summary>
/// Whether a goods is bound (ConfigGroup.GOOD_BIND_TYPE_*).
/// </summary>
public enum BindType
{
    BIND = ConfigGroup.GOOD_BIND_TYPE_BIND,
}

/// <summary>
/// Equipment subtypes of the paired accessories (ConfigGroup.GOODS_SUBTYPE_EQUIP_*).
/// </summary>
public enum GoodsSubType
{
    ACCESSORIES_BRACELET = ConfigGroup.GOODS_SUBTYPE_EQUIP_BRACELET,
    ACCESSORIES_RING = ConfigGroup.GOODS_SUBTYPE_EQUIP_RING,
}

/// <summary>
/// Careers (schools) as the server numbers them (ConfigGroup.CAREER_*).
/// </summary>
public enum SchoolID
{
    WARRIOR = ConfigGroup.CAREER_WARRIOR,
    MAGE = ConfigGroup.CAREER_MAGE,
}
