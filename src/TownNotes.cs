/// <summary>
/// String constants for notification and event names used by the town code, sent through PureMVC
/// notifications or EventManager dispatches. Most values equal their constant names, but a few
/// differ, so code that sends a literal string must match the value, not the name.
/// </summary>
public class TownNotes
{
    public const string OTHER_PLAYER_ENTER = "OTHER_PLAYER_ENTER";

    public const string UPDATE_EXP_FIND_VIEW = "UPDATE_EXP_FIND_VIEW";

    public const string PLAYER_MISS = "PLAYER_MISS";

    public const string PLAYER_MOVE = "PLAYER_MOVE";

    public const string UPDATE_PLAYER_HURT = "UPDATE_PLAYER_HURT";

    public const string PLAYER_USE_SKILL_COMP = "PLAYER_USE_SKILL_COMP";

    public const string USE_SKILL_BY_INDEX = "USE_SKILL_BY_INDEX";

    public const string USE_SKILL_BY_ID = "USE_SKILL_BY_ID";

    public const string UPDATE_PLAYER_STATE = "UPDATE_PLAYER_STATE";

    public const string SHOW_TARGET_INFO = "SHOW_TARGET_INFO";

    public const string HIDE_TARGET_INFO = "HIDE_TARGET_INFO";

    public const string ENTER_SCENE = "ENTER_SCENE";

    public const string POINT_TRANSFER_REQ = "POINT_TRANSFER_REQ";

    public const string ENTER_SCENE_COMP = "ENTER_SCENE_COMP";

    public const string STEP_WALK = "STEP_WALK";

    public const string TOWN_AUTOPICK_TRIGGER = "TOWN_AUTOPICK_TRIGGER";

    /// <summary>
    /// TownProxy sends this same literal when SCENE_ENTERED fires.
    /// </summary>
    public const string TOWN_MAP_NAME_UPDATE = "TOWN_MAP_NAME_UPDATE";

    /// <summary>
    /// TownProxy sends this same literal when EQUIP_SKILL_UPDATE fires.
    /// </summary>
    public const string TOWN_SKILL_ICON_UPDATE = "TOWN_SKILL_ICON_UPDATE";

    public const string TOWN_PREPARE_EQUIP_SKILL = "TOWN_PREPARE_EQUIP_SKILL";

    /// <summary>
    /// TownProxy sends this same literal when PlayerManager raises UPDATE_PLAYER_INFO.
    /// </summary>
    public const string TOWN_PLAYER_INFO_UPDATE = "TOWN_PLAYER_INFO_UPDATE";

    public const string TOWN_BUFF_UPDATE = "TOWN_BUFF_UPDATE";

    public const string TOWN_SHOW_BUFF_DES = "TOWN_SHOW_BUFF_DES";

    public const string TOWN_HIDE_BUFF_DES = "TOWN_HIDE_BUFF_DES";

    /// <summary>
    /// The six head constants hold values without the TOWN_ prefix.
    /// </summary>
    public const string TOWN_HEAD_WARRIOR_MAN = "HEAD_WARRIOR_MAN";

    public const string TOWN_HEAD_WARRIOR_WOMAN = "HEAD_WARRIOR_WOMAN";

    public const string TOWN_HEAD_MAGIC_MAN = "HEAD_MAGIC_MAN";

    public const string TOWN_HEAD_MAGIC_WOMAN = "HEAD_MAGIC_WOMAN";

    public const string TOWN_HEAD_TAOIST_MAN = "HEAD_TAOIST_MAN";

    public const string TOWN_HEAD_TAOIST_WOMAN = "HEAD_TAOIST_WOMAN";

    public const string TOWN_PANLE_FUN_OPEN = "TOWN_PANLE_FUN_OPEN";

    public const string USE_SKILL_BY_REATK = "USE_SKILL_BY_REATK";

    public const string USE_SKILL_AT_TILE = "USE_SKILL_AT_TILE";

    public const string USE_SKILL_AT_MONSTER = "USE_SKILL_AT_MONSTER";

    public const string TOWN_FUN_OPEN_GUILD = "TOWN_FUN_OPEN_GUILD";

    public const string TOWN_AUTO_EQUIP_SKILL = "TOWN_AUTO_EQUIP_SKILL";

    /// <summary>
    /// The value is TOWN_SET_MAIN_UI_STYLE, the same literal TownModule sends at startup with the
    /// map's view type.
    /// </summary>
    public const string TOWN_SET_MAIN_UI_STYPE = "TOWN_SET_MAIN_UI_STYLE";

    public const string TOWN_OPEN_POTION_STORAGE = "TOWN_OPEN_POTION_STORAGE";

    public const string TOWN_SELECT_USE_POTION = "TOWN_SELECT_USE_POTION";

    public const string TOWN_SHOW_MAINMENU_HINT = "TOWN_SHOW_MAINMENU_HINT";

    public const string TOWN_HIDE_FUNC_HINT = "TOWN_HIDE_FUNC_HINT";

    public const string TOWN_SHOW_PLAYER_INTERACTION = "TOWN_SHOW_PLAYER_INTERACTION";

    public const string TOWN_SHOW_PLAYER_INTERACTION_BY_ID = "TOWN_SHOW_PLAYER_INTERACTION_BY_ID";

    public const string TOWN_SHOW_ENDLESS_TIPS = "TOWN_SHOW_ENDLESS_TIPS";

    public const string TOWN_PUSH_ONCE_HINT_PANEL = "TOWN_PUSH_ONCE_HINT_PANEL";

    public const string UPDATE_MAP_CHEST_VIEW = "UPDATE_MAP_CHEST_VIEW";

    /// <summary>
    /// The value ShowSwipeTips differs from the constant name.
    /// </summary>
    public const string ShowSwipedTips = "ShowSwipeTips";
}
