/// <summary>
/// Holds the rare-weapon notification names as string constants. The mediator subscribes to the
/// goto-refresh and click-item names, and the property panel passes two of the *_REQ names as the
/// type of a RareWeaponCommand.NAME notification.
/// </summary>
public class RareWeaponNotes
{
    public const string RARE_WEAPON_INFO_REQ = "RARE_WEAPON_INFO_REQ";
    public const string RARE_WEAPON_PRATICE_REQ = "RARE_WEAPON_PRATICE_REQ";
    public const string RARE_WEAPON_ACTIVE_REQ = "RARE_WEAPON_ACTIVE_REQ";

    //洗练相关
    public const string RARE_WEAPON_GOTO_REFRESH = "RARE_WEAPON_GOTO_REFRESH";
    public const string RARE_WEAPON_REFRESH_INFO_REQ = "RARE_WEAPON_REFRESH_INFO_REQ";
    public const string RARE_WEAPON_REFRESH_CLICK_ITEM = "RARE_WEAPON_REFRESH_CLICK_ITEM";
    public const string RARE_WEAPON_REFRESH_REQ = "RARE_WEAPON_REFRESH_REQ";
    public const string RARE_WEAPON_REFRESH_KEEP_REQ = "RARE_WEAPON_REFRESH_KEEP_REQ";
}
