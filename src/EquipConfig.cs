/// <summary>
/// Equipment settings; EquipType holds the item types (Goodscfg.type) that are worn rather than
/// used, the three that NewMountEquipMediator's button switch lists (11, 13, 1) in that order.
/// </summary>
public class EquipConfig
{
	public enum EquipType
	{
		EQUIP_CULTIVATION = 11,
		EQUIP_TALIMAN = 13,
		EQUIP_ART = 1,
	}
}
