using Config;

/// <summary>
/// Equipment settings; EquipType holds the item types (Goodscfg.type) that are worn rather than
/// used, the three that NewMountEquipMediator's button switch lists (11, 13, 1) in that order.
/// </summary>
public class EquipConfig
{
	public enum EquipType
	{
		EQUIP_CULTIVATION = ConfigGroup.GOODS_TYPE_STONE,
		EQUIP_TALIMAN = ConfigGroup.GOODS_TYPE_MOUNT_EQUIP,
		EQUIP_ART = ConfigGroup.GOODS_TYPE_EQUIP,
	}
}
