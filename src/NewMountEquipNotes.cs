/// <summary>
/// String constants for the mount equipment notifications, each equal to its field name. The
/// mediator lists several of them as interests, and the view and slot send others as command types.
/// </summary>
public class NewMountEquipNotes
{
	public const string MOUNT_EQUIP_SELECT_ITEM = "MOUNT_EQUIP_SELECT_ITEM";

	public const string MOUNT_EQUIP_CHANGE = "MOUNT_EQUIP_CHANGE";

	public const string MOUNT_EQUIP_REFRESH = "MOUNT_EQUIP_REFRESH";

	public const string PUT_ON_MOUNT_EQUIP = "PUT_ON_MOUNT_EQUIP";

	public const string TAKE_OFF_MOUNT_EQUIP = "TAKE_OFF_MOUNT_EQUIP";

	public const string MOUNT_EQUIP_POWER_REQ = "MOUNT_EQUIP_POWER_REQ";

	public const string MOUNT_EQUIP_POWER_RESP = "MOUNT_EQUIP_POWER_RESP";

	public const string MOUNT_SOUL_REQ = "MOUNT_SOUL_REQ";

	public const string MOUNT_SOUL_RESP = "MOUNT_SOUL_RESP";
}
