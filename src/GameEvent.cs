/// <summary>
/// Notification names for the PureMVC message bus. Observers match on the string value, not the
/// field name. Every value must stay unique, and changing a value disconnects its listeners.
/// </summary>
public class GameEvent {
    
    /// <summary>
    /// Most values repeat the field name, but TOUCH_CLOSE is "TOUCHCLOSE", so any code sending the
    /// literal must use that spelling. START_PATH_GUIDE and STOP_PATH_GUIDE are static fields, not
    /// const. They cannot appear as switch case labels and can be reassigned at runtime.
    /// </summary>
    public const string ON_CLICK = "ON_CLICK";
    /// <summary>
    /// 点击空白地面
    /// </summary>
    public const string TOUCH_ROAD = "TOUCH_ROAD";
    /// <summary>
    /// 点击目标
    /// </summary>
    public const string TOUCH_TARGET = "TOUCH_TARGET";
    /// <summary>
    /// 点击玩家
    /// </summary>
    public const string TOUCH_PLAYER = "TOUCH_PLAYER";
    /// <summary>
    /// 点击道具
    /// </summary>
    public const string TOUCH_ITEM = "TOUCH_ITEM";
    /// <summary>
    /// 点击地面
    /// </summary>
    public const string TOUCH_GROUND = "TOUCH_GROUND";
    /// <summary>
    /// FIND_TARGET
    /// </summary>
    public const string FIND_TARGET = "FIND_TARGET";
    
    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    public const string TOUCH_CLOSE = "TOUCHCLOSE";
    /// <summary>
    /// 登录完成
    /// </summary>
    public const string GAME_LOGINED = "GAME_LOGINED";

    /// <summary>
    /// 滑动 结束（鼠标松开）
    /// </summary>
    public const string SWIPE_END = "SWIPE_END";
    /// <summary>
    /// 滑动 开始（鼠标按下）
    /// </summary>
    public const string SWIPE_START = "SWIPE_START";   

    /// <summary>
    /// 类型數據數據更新(魔化、造化、Buff列表等)
    /// </summary>
    public const string GAME_FEVENTDATA = "GAME_FEVENTDATA";

    /// <summary>
    /// 网络状态发生变化
    /// </summary>
    public const string PING_STATUS_CHANGE = "PING_STATUS_CHANGE";
    /// <summary>
    /// 面板打开
    /// </summary>
    public const string PANEL_OPENED = "PANEL_OPENED";

    /// <summary>
    /// 启动小地图寻路引导
    /// </summary>
    public static string START_PATH_GUIDE = "START_PATH_GUIDE";
    /// <summary>
    /// 小地图寻路引导
    /// </summary>
    public const string MINI_MAP_PATH_GUIDE = "MINI_MAP_PATH_GUIDE";
    /// <summary>
    /// 停止小地图寻路引导
    /// </summary>
    public static string STOP_PATH_GUIDE = "STOP_PATH_GUIDE";
    
    /// <summary>
    /// 自动攻击状态
    /// </summary>
    public const string AUTO_ATK_STATE_CHANGE = "AUTO_ATK_STATE_CHANGE";

    /// <summary>
    /// 更新玩家信息
    /// </summary>
    public const string UPDATE_PLAYER_INFO = "UPDATE_PLAYER_INFO";
    /// <summary>
    /// 获取玩家数据
    /// </summary>
    public const string FETCH_TARGET_PLAYER_DATA = "FETCH_TARGET_PLAYER_DATA";

    /// <summary>
    /// 装备技能栏更新
    /// </summary>
    public const string EQUIP_SKILL_UPDATE = "EQUIP_SKILL_UPDATE";
    /// <summary>
    /// 技能背包更新
    /// </summary>
    public const string SKILL_UPDATE = "SKILL_UPDATE";

    /// <summary>
    /// 罩子触摸
    /// </summary>
    public const string TOUCH_UI = "TOUCH_UI";
    /// <summary>
    /// 触摸非界面部分
    /// </summary>
    public const string TOUCH_EX = "TOUCH_EX";


    /// <summary>
    /// Each touch kind is its own notification, so an observer of TOUCH_UI or TOUCH_EX receives
    /// nothing sent under this name.
    /// </summary>
    public const string TOUCH_BUTTON = "TOUCH_BUTTON";

    /// <summary>
    /// Three scene notifications exist: SCENE_PREPARED, SCENE_ENTERED and SCENE_INITED. The order
    /// they arrive in is set by whoever sends them, not here.
    /// </summary>
    public const string SCENE_ENTERED = "SCENE_ENTERED";
    public const string SCENE_PREPARED = "SCENE_PREPARED";
    /// <summary>
    /// 地图信息强制更新
    /// </summary>
    public const string MAP_UPDATE = "MAP_UPDATE";

    /// <summary>
    /// 角色操作状态发生变化
    /// </summary>
    public const string HERO_ACTION_CHANGE = "HERO_ACTION_CHANGE";
    /// <summary>
    /// 背包物品格子变化
    /// </summary>
    public const string BACKPACK_UPDATE = "BACKPACK_UPDATE";
    /// <summary>
    /// 身上装备格子变化
    /// </summary>
    public const string EQUIPMENT_UPDATE = "EQUIPMENT_UPDATE";
    /// <summary>
    /// 更新背包位置数
    /// </summary>
    public const string SLOT_UPDATE = "SLOT_UPDATE";
    /// <summary>
    /// 更新身上装备数量 > 身上和背包的数量之和
    /// </summary>
    public const string EQUIPSLOT_UPDATE = "EQUIPSLOT_UPDATE";
    /// <summary>
    /// 公共背包数据更新
    /// </summary>
    public const string COMMON_STORAGE_UPDATE = "COMMON_STORAGE_UPDATE";
    /// <summary>
    /// 背包数据准备
    /// </summary>
    public const string STORAGE_DATA_READY = "STORAGE_DATA_READY";
    /// <summary>
    /// 背包一键出售
    /// </summary>
    public const string STORAGE_ONEKEY_SELL = "STORAGE_ONEKEY_SELL";

    /// <summary>
    /// 查看装备
    /// </summary>
    public const string CHECK_OTHER_INSURE = "CHECK_OTHER_INSURE";

    /// <summary>
    /// 技能信息更新
    /// </summary>
    public const string SKILLINFO_UPDATE = "SKILLINFO_UPDATE";
    /// <summary>
    /// 技能槽更新
    /// </summary>
    public const string SKILLSLOT_UPDATE = "SKILLSLOT_UPDATE";
    /// <summary>
    /// 装备技能更新
    /// </summary>
    public const string EQUIPSKILLSLOT_UPDATE = "EQUIPSKILLSLOT_UPDATE";
    /// <summary>
    /// 摇杆更新
    /// </summary>
    public const string JOYSTICKSTATUS_UPDATE = "JOYSTICKSTATUS_UPDATE";

    /// <summary>
    /// 体力生命值更新
    /// </summary>
    public const string CURHP_UPDATE = "CURHP_UPDATE";
    /// <summary>
    /// 体力生命最大值更新
    /// </summary>
    public const string MAXHP_UPDATE = "MAXHP_UPDATE";

    /// <summary>
    /// 队伍信息更新
    /// </summary>
    public const string PARTY_INFO_UPDATE = "PARTY_INFO_UPDATE";

    /// <summary>
    /// 造化槽信息更新
    /// </summary>
    public const string CRAFT_SLOT_UPDATE = "CRAFT_SLOT_UPDATE";
    /// <summary>
    /// 造化槽更新
    /// </summary>
    public const string CRAFT_CHOOSE_METERIAL = "CRAFT_CHOOSE_METERIAL";
    /// <summary>
    /// 造化启动
    /// </summary>
    public const string CRAFT_START_CRAFTANI = "CRAFT_START_CRAFTANI";
    /// <summary>
    /// 造化动画完成
    /// </summary>
    public const string CRAFT_DONE_CRAFTANI = "CRAFT_DONE_CRAFTANI";

    /// <summary>
    /// 聊天框公告 前20条通知
    /// </summary>
    public const string INSTANTMESSAGE_LIST_UPDATE = "INSTANTMESSAGE_LIST_UPDATE";

    /// <summary>
    ///玩家交易 交互物品
    /// </summary>
    public const string TRADE_CHOOSE_ITEMS = "TRADE_CHOOSE_ITEMS";

    /// <summary>
    ///玩家交易 开始交易                     
    /// </summary> 
    public const string TRADE_START = "TRADE_START";

    /// <summary>
    ///玩家交易 交易结束
    /// </summary>
    public const string TRADE_END = "TRADE_END";

    /// <summary>
    ///玩家交易 物品超重
    /// </summary>
    public const string TRADE_OVERLOAD = "TRADE_OVERLOAD";

    /// <summary>
    ///玩家交易 撤销物品
    /// </summary>
    public const string TRADE_CANCE_ITEM = "TRADE_CANCE_ITEM";

    /// <summary>
    /// 行会列表
    /// </summary>
    public const string GET_GUILD_LIST_COMP = "GET_GUILD_LIST_COMP";

    /// <summary>
    /// hero移动
    /// </summary>
    public const string HERO_MOVE = "HERO_MOVE";

    /// <summary>
    /// UI打开平铺界面，需要清除7006发送的坐标信息   
    /// </summary>
    public const string UI_SHOW_PLANE = "UI_SHOW_PLANE";
    /// <summary>
    /// Counterpart to UI_SHOW_PLANE.
    /// </summary>
    public const string UI_CLOSE_PLANE = "UI_CLOSE_PLANE";

    /// <summary>
    /// hero到达目标位置
    /// </summary>
    public const string ARRIVED_POSITION = "ARRIVED_POSITION";

    /// <summary>
    /// 引擎发出指令
    /// </summary>
    public const string USER_INPUT = "USER_INPUT";

    /// <summary>
    /// 摇杆移动结束
    /// </summary>
    public const string JOY_STICK_MOVE_END = "JOY_STICK_MOVE_END";

    /// <summary>
    /// 行会名人堂刷新
    /// </summary>
    public const string GUILD_SHINE_MEMBER = "GUILD_SHINE_MEMBER";

    /// <summary>
    /// 宝石槽信息更新
    /// </summary>
    public const string GEM_SLOT_UPDATE = "GEM_SLOT_UPDATE";

    /// <summary>
    /// Not an alias of STOP_PATH_GUIDE. An observer of one is not sent the other.
    /// </summary>
    public const string CANCEL_PATH_GUIDE = "CANCEL_PATH_GUIDE";

    /// <summary>
    /// 头像照片
    /// </summary>
    public const string PLAYER_IMAGE_UPDATE = "PLAYER_IMAGE_UPDATE";

    public const string SELECT_FACE = "SELECT_FACE";

    /// <summary>
    /// 选择攻击目标
    /// </summary>
    public const string SELECT_FIGHT_TARGET = "SELECT_FIGHT_TARGET";

    /// <summary>
    /// Separate from TOUCH_ITEM. Each name reaches only its own observers.
    /// </summary>
    public const string PICK_ITEM = "PICK_ITEM";

    public const string UPDATE_SOUND_SETTING = "UPDATE_SOUND_SETTING";

    public const string TIPS_DISACTIVE = "TIPS_DISACTIVE";

    /// <summary>
    /// 玩家获取完玩家拥有功能后触发
    /// </summary>
    public const string PLAYER_GET_OWN_FUNC_LIST = "PLAYER_GET_OWN_FUNC_LIST";

    public const string REGISTER_USER_SUC = "REGISTER_USER_SUC";

    /// <summary>
    /// Values such as CANERA_REPOSITIONED, CREAT_ROLE_SUC and SKD_LOGIN_COMPLETE must be used
    /// exactly as spelled. Changing one means updating every sender and observer together.
    /// </summary>
    public const string CANERA_REPOSITIONED = "CANERA_REPOSITIONED";

    public const string FIGHT_STATE_CHANGE = "FIGHT_STATE_CHANGE";

    public const string HERO_DIRECTION_CHANGE = "HERO_DIRECTION_CHANGE";

    public const string CREAT_ROLE_SUC = "CREAT_ROLE_SUC";

    public const string TURN_BASED_FIGHT_OVER = "TURN_BASED_FIGHT_OVER";

    public const string GET_HERO_INFO = "GET_HERO_INFO";
    public const string INIT_MAP_GRID = "INIT_MAP_GRID";

    public const string SET_ACTIVE_SKILL = "SET_ACTIVE_SKILL";

    public const string FIRST_ENTER_MAP = "FIRST_ENTER_MAP";



    public const string ANI_RES_LOAD_COMP = "ANI_RES_LOAD_COMP";

    public const string SKD_LOGIN_COMPLETE = "SKD_LOGIN_COMPLETE";

    /// <summary>
    /// An identifier cannot start with a digit, so the 30 sits after UPDATE_.
    /// </summary>
    public const string UPDATE_30DAYS_INFO = "UPDATE_30DAYS_INFO";

    public const string UPDATE_CAMP_WAR_STATE = "UPDATE_CAMP_WAR_STATE";

    public const string DISCONNECT_SHOW_PANEL = "DISCONNECT_SHOW_PANEL";

    public const string SCENE_INITED = "SCENE_INITED";

    public const string LUCK_OIL_INFO = "LUCK_OIL_INFO";

    /// <summary>
    /// Separate name from USER_INPUT. An observer of one is not sent the other.
    /// </summary>
    public const string USER_INPUT_ATK = "USER_INPUT_ATK";

    public const string SAO_DANG_START = "SAO_DANG_START";

    public const string PLAYER_LEVEL_UP = "PLAYER_LEVEL_UP";

    public const string STONE_POS = "STONE_POS";

    public const string FASHION_OPEN_PANEL = "FASHION_OPEN_PANEL";
}
