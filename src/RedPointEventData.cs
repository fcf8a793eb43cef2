using System.Collections.Generic;

/// <summary>
/// A red point count for a function button: the function (its FunctionHider.FunctionModule id)
/// and the count. The latest count of each function is kept until Clear (a new login).
/// </summary>
public class RedPointEventData
{
    public enum FuncType
    {
        FET_MAIL = (int)FunctionHider.FunctionModule.FM_MODULE_MAIL,
        FET_GUILD = (int)FunctionHider.FunctionModule.FM_MODULE_GUILD,
        FET_AREA = (int)FunctionHider.FunctionModule.FM_MODULE_GUILD_MANOR,
        FET_GONGCHENG = (int)FunctionHider.FunctionModule.FM_MODULE_MON_ATTACK_CITY,
        FET_WING = (int)FunctionHider.FunctionModule.FM_MODULE_WING,
        FET_TITLE = (int)FunctionHider.FunctionModule.FM_MODULE_TITLE,
        FET_VITALITY = (int)FunctionHider.FunctionModule.FM_MODULE_VITALITY,
        FET_MISHU = (int)FunctionHider.FunctionModule.FM_MODULE_SECRETARY,
        FET_MYTH_SHOP = (int)FunctionHider.FunctionModule.FM_MODULE_MYTH_SHOP,
        FET_BOSSHOME = (int)FunctionHider.FunctionModule.FM_MODULE_BOSS_MAP,
        FET_DUNGEONFLOOR = (int)FunctionHider.FunctionModule.FM_MODULE_DUNGEON_BOSS,
        FET_EXP = (int)FunctionHider.FunctionModule.FM_MODULE_DUNGEON_PRACTICE,
        FET_WEEKTAKE = (int)FunctionHider.FunctionModule.FM_MODULE_TASK,
    }

    public FuncType _FunctionType;
    public int nData;

    private static Dictionary<FuncType, int> _latest = new Dictionary<FuncType, int>();

    public RedPointEventData(FuncType type, int data)
    {
        _FunctionType = type;
        nData = data;
        _latest[type] = data;
    }

    public static void Clear()
    {
        _latest.Clear();
    }
}
