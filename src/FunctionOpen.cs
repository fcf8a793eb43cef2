using Config;

/// <summary>
/// Functions opened by level (PlayerManager.CheckOwnFunction), as ConfigGroup.FM_MODULE_* numbers
/// them; compose is the equip module, as NewMountEquipMediator checks it (13).
/// </summary>
public class FunctionOpen
{
	public enum FUN
	{
		COMPOSE = ConfigGroup.FM_MODULE_EQUIP,
	}
}
