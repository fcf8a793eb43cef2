using Config;

/// <summary>
/// Function (panel) ids of the activities that the managers check and mark, as the server's
/// function list numbers them (ConfigGroup.FM_MODULE_*).
/// </summary>
public static class FunctionUnitCfg
{
    public static class FUNCTION_TYPE
    {
        public const int TYPE_ONLINE_REWARD = ConfigGroup.FM_MODULE_ONLINE;
        public const int TYPE_WIFI_REWARD = ConfigGroup.FM_MODULE_WIFI;
        public const int TYPE_SEVEN_DAY_ACTIVITY = ConfigGroup.FM_MODULE_OPEN_SERVER_ACTIVITY;
        public const int TYPE_BOSSACTIVITY = ConfigGroup.FM_MODULE_SPECIAL_BOSS_KILL_ACTIVIY;
    }
}

/// <summary>
/// Function ids of the activity buttons whose red points MountManager sets.
/// </summary>
public enum FuncUnitType
{
    eFUT_EAA_MountActivity = ConfigGroup.FM_MODULE_MOUNT_ACTIVITY,
    eFUT_EAA_ByActivity = ConfigGroup.FM_MODULE_LIB_GEMSTONE_ACTIVITY,
    eFUT_EAA_WingActivity = ConfigGroup.FM_MODULE_WING_PRATICE_ACTIVITY,
}

/// <summary>
/// Function ids of the main menu's entries that the UI checks by name.
/// </summary>
public enum UIToFuncmenu
{
    organizeteams = ConfigGroup.FM_MODULE_TEAM,
}

/// <summary>
/// Careers as the server numbers them (ConfigGroup.CAREER_*).
/// </summary>
public enum Career_Type
{
    CareerType_Warrior = ConfigGroup.CAREER_WARRIOR,
    CareerType_Master = ConfigGroup.CAREER_MAGE,
}

/// <summary>
/// Scene types of the timed scenes whose opening times the dungeon manager gives
/// (ConfigGroup.SCENE_TYPE_*).
/// </summary>
public static class HomeScenceType
{
    public const int BOSS_HOME = ConfigGroup.SCENE_TYPE_BOSS_HOME;
    public const int KING_OF_PK = ConfigGroup.SCENE_TYPE_PK;
    public const int MOSTER = ConfigGroup.SCENE_TYPE_WORLD;
}
