/// <summary>
/// 红点相关
/// </summary>
public  class RedPointConstant
{
    /// <summary>
    /// 根节点
    /// </summary>
    public const string ROOT = "root";

    /// <summary>
    /// 红点模块存在的节点
    /// </summary>
    public const string  FunctionUnit = "FunctionUnit";

    /// <summary>
    /// The value is the constant's own name. This holds for every key in this class except ROOT,
    /// which is lower case, and ALLSHOP_ShenMiShop.
    /// </summary>
    public const string NEW_ACTIVITY = "NEW_ACTIVITY";

    //装备翅膀
    public const string WING = "WING";

    ///分解界面
    public const string CRAFT_PAGE1_DECOMPOSE = "CRAFT_PAGE1_DECOMPOSE";

    ///合成界面
    public const string CRAFT_PAGE2_COMPOSE="CRAFT_PAGE2_COMPOSE";

    ///强化界面
    public const string CRAFT_PAGE3_STRENGTH="CRAFT_PAGE3_STRENGTH";

    ///淬灵界面
    public const string CRAFT_PAGE4_ENVOTHION = "CRAFT_PAGE4_ENVOTHION";

    //转移界面
    public const string CRAFT_PAGE5_TRANSFER = "CRAFT_PAGE5_TRANSFER";
    
    //锻造台【淬灵】的红点
    public const string CRAFT_ENVOTHION_RED="CRAFT_ENVOTHION_RED";
    ///锻造台【合成】红点
    public const string CRAFT_COMPOSE_RED = "CRAFT_COMPOSE_RED";

    ///WIFI
    public const string WIFI_REWARD="WIFI_REWARD";

    ///在线奖励
    public const string ONLINE_REWARD="ONLINE_REWARD";

    ///登陆奖励
    public const string LOGIN_REWARD="LOGIN_REWARD";

    ///日常任务
    public const string DAILY_TASK = "DAILY_TASK";
    ///每日活动
    public const string DAILY_ACT = "DAILY_ACT";

    ///跨服战
    public const string CROSS_SERVICE_BATTLE="CROSS_SERVICE_BATTLE";

    
    //限时出击达到一定等级可领取；有气血充沛、修炼狂潮、福利礼包、限时返利；

    ///限时出击红点
    public const string DD_DAILY_FULI = "DD_DAILY_FULI";

    ///限时出击在线奖励
    public const string DD_ONLINE_REWARD = "DD_ONLINE_REWARD";

    /// <summary>
    /// Another key with the DD_ prefix, listed after the 限时出击 entries above.
    /// </summary>
    public const string DD_EXP_FIND = "DD_EXP_FIND";
    
    /// <summary>
    /// A DD_ key; its value matches its name.
    /// </summary>
    public const string DD_RES_FIND = "DD_RES_FIND";

    /// <summary>
    /// A DD_ key; its value matches its name.
    /// </summary>
    public const string DD_GROWP_PANLE = "DD_GROWP_PANLE";

    /// <summary>
    /// A DD_ key; its value matches its name.
    /// </summary>
    public const string DD_WIFI = "DD_WIFI";

    ///每日活动界面【多宝箱】加红点
    public const string MB_JJC = "MB_JJC";

    /// <summary>
    /// Listed among the 每日活动 keys; its value matches its name.
    /// </summary>
    public const string MB_RICHANG = "MB_RICHANG";
    // 每日活动界面【公会攻城】加红点
    public const string GWGC_RICHANG = "GWGC_RICHANG";
    // 每日活动界面【神装秘宝】加红点
    public const string SJBS_RICHANG = "SJBS_RICHANG";
    ///每日活动界面【赤鸡活动】加红点
    public const string CHIJI_RICHANG = "CHIJI_RICHANG";
    ///每日活动界面【极意之战】加红点
    public const string BSZJ_RICHANG = "BSZJ_RICHANG";
    ///每日活动界面【炮塔战】加红点
    public const string PKZW_RICHANG = "PKZW_RICHANG";

    ///在商店内的神秘商店加红点
    public const string MB_ShenMiShop = "MB_ShenMiShop";

    /// <summary>
    /// Holds the same string as MB_ShenMiShop, so either constant yields the identical key.
    /// </summary>
    public const string ALLSHOP_ShenMiShop = "MB_ShenMiShop";

    #region 聚义厅界面

    /// <summary>
    /// 公会BOSS红点
    /// </summary>
    public const string GUILD_GUILDBOSS = "GUILD_GUILDBOSS";

    /// <summary>
    /// 公会福利红点
    /// </summary>
    public const string GUILD_NUGGEST = "GUILD_NUGGEST";

    /// <summary>
    /// 公会基本信息
    /// </summary>
    public const string GUILD_INFO = "GUILD_INFO";

    #endregion

    #region 坐骑

    /// <summary>
    /// Heads the 坐骑 region. MOUNT_SOUL and MOUNT_SKILL sit in nested regions below it, but #region
    /// only folds code in the editor and creates no runtime hierarchy between these keys.
    /// </summary>
    public const string MOUNT_MAIN = "MOUNT_MAIN";
    
    #region 坐骑之魂

    /// <summary>
    /// Inside the nested 坐骑之魂 region; a plain string like the others.
    /// </summary>
    public const string MOUNT_SOUL = "MOUNT_SOUL";

    #region 坐骑技能

    /// <summary>
    /// Inside the innermost 坐骑技能 region; its value matches its name.
    /// </summary>
    public const string MOUNT_SKILL = "MOUNT_SKILL";

    #endregion
    #endregion
    #endregion

    #region 赛季两天

    ///首充界面红点
    public const string ZP_FIRST_RECHARGE = "ZP_FIRST_RECHARGE";

    ///每日累计充值
    public const string DAILY_RECHARGE_GOLD = "DAILY_RECHARGE_GOLD";
    
    ///单笔充值
    public const string SINGLE_RECHARGE_GOLD = "SINGLE_RECHARGE_GOLD";

    ///月卡领取
    public const string YEAR_MONTH_CARD = "YEAR_MONTH_CARD";
    #endregion

    #region 限时开启新功能屠龙、赤鸡、至尊VIP、装备、血天使
    /**
         神龙宝鉴------开服七天乐活动（未领取时红点显示）
         赤鸡活动------开服庆典活动中的公会活动（未领取时红点显示）
         装备------开服庆典活动中的招财进宝（未领取时红点显示）
         至尊VIP------开服庆典活动中的每日反馈（未领取时红点显示）
         及时行乐(充值)------巅峰限购（未领取时红点显示）
         冥王归来(消费)------巅峰限购（未领取时红点显示）
         血天使------超值QD打折活动（未领取时红点显示）
         圣剑锻造------超值WF活动（未领取时红点显示）
         破晓骑士------超值VIP活动（未领取时红点显示）

         */
    ///七天活动
    public const string OS_SEVEN_DAY_ACT = "OS_SEVEN_DAY_ACT";
    ///公会活动
    public const string OS_GUILD_ACT = "OS_GUILD_ACT";
    ///每日反馈
    public const string OS_FEEDBACK_ACT = "OS_FEEDBACK_ACT";

    ///限时返利---充值
    public const string OS_JJ_RECHARGE = "OS_JJ_RECHARGE";
    ///限时返利---消费
    public const string OS_JJ_COST = "OS_JJ_COST";
    ///超值QD活动
    public const string OS_FESTIVAL_ACT = "OS_FESTIVAL_ACT";
    ///超值消费龙甲
    public const string OS_GODARMOR_TIMES = "OS_GODARMOR_TIMES";
    ///超值消费龙甲
    public const string OS_GODARMOR_RANK = "OS_GODARMOR_RANK";

    ///超值消费神兵
    public const string OS_GODWEAPON_TIMES = "OS_GODWEAPON_TIMES";
    ///超值消费神兵
    public const string OS_GODWEAPON_RANK = "OS_GODWEAPON_RANK";

    ///超值消费坐骑之魂
    public const string OS_MOUNT_SOUL_TIMES = "OS_MOUNT_SOUL_TIMES";
    ///超值消费坐骑之魂
    public const string OS_MOUNT_SOUL_RANK = "OS_MOUNT_SOUL_RANK";

    ///超值砸蛋活动
    public const string OS_BREAK_EGG = "OS_BREAK_EGG";

    ///限定商店补满红点
    public const string OS_STONE_UP_LEVEL = "OS_STONE_UP_LEVEL";
    #endregion

    ///稀世战装装备后红点
    public const string ROLE_RARE_WEAR = "ROLE_RARE_WEAR";

    #region 副本

    /// <summary>
    /// 天魂秘境层数红点
    /// </summary>
    public const string FB_FLOOR_PANEL = "FB_FLOOR_PANEL";
    
    /// <summary>
    /// 武魂荣耀 -精地红点
    /// </summary>
    public const string FB_JING_DI = "FB_JING_DI";

    /// <summary>
    /// 试炼奇遇 -奇遇红点
    /// </summary>
    public const string FB_QI_YU = "FB_QI_YU";

    ///  BOSS之家         
    public const string FB_BOSS_HOME = "FB_BOSS_HOME";

    #endregion
    
}
