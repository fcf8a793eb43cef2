using UnityEngine;

/// <summary>
/// 功能 隐藏器 能够隐藏对应功能入口
/// 默认都是隐藏的 等待 ResPoneMessage
/// </summary>
public class FunctionHider : MonoBehaviour 
{
    /// <summary>
    /// Values are matched against PanelId.id sent by the server, so each number must stay as it is;
    /// declaration order carries no meaning.
    /// </summary>
    public enum FunctionModule
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 任务功能
        /// </summary>
        FM_MODULE_TASK = 4,
        /// <summary>
        /// 角色功能
        /// </summary>
        FM_MODULE_ROLE = 29,
        /// <summary>
        /// 背包功能
        /// </summary>
        FM_MODULE_BAG = 1,
        /// <summary>
        /// 技能功能
        /// </summary>
        FM_MODULE_SKILL = 3,
        /// <summary>
        /// 首冲
        /// </summary>
        FM_MODULE_FIRST_RECHARGE = 37,
        /// <summary>
        /// VIP
        /// </summary>
        FM_MODULE_VIP = 6,
        /// <summary>
        /// 商城
        /// </summary>
        FM_MODULE_MALL = 35,
        /// <summary>
        /// 好友
        /// </summary>
        FM_MODULE_FRIEND = 9,
        /// <summary>
        /// 邮件
        /// </summary>
        FM_MODULE_MAIL = 2,
        /// <summary>
        /// 迷宫
        /// </summary>
        FM_MODULE_DUNGEON_MAIN_LINE = 7,
        /// <summary>
        /// 技能升级
        /// </summary>
        FM_MODULE_SKILL_LVL_UP = 21,
        /// <summary>
        /// 离线挂机
        /// </summary>
        FM_MODULE_ONHOOK = 8,
        /// <summary>
        /// 设置
        /// </summary>
        FM_MODULE_SETTING = 34,
        /// <summary>
        /// 行动力
        /// </summary>
        FM_MODULE_VITALITY = 11,
        /// <summary>
        /// 装备
        /// </summary>
        FM_MODULE_EQUIP = 13,
        /// <summary>
        /// 幸运砸蛋
        /// </summary>
        FM_MODULE_LUCKY = 22,
        /// <summary>
        /// 多人副本
        /// </summary>
        FM_MODULE_TEAM = 30,
        /// <summary>
        /// 每日签到
        /// </summary>
        FM_MODULE_SIGN = 10,
        /// <summary>
        /// 翅膀
        /// </summary>
        FM_MODULE_WING = 12,
        /// <summary>
        /// CDK
        /// </summary>
        FM_MODULE_CDK = 14,
        /// <summary>
        /// 坐骑
        /// </summary>
        FM_MODULE_MOUNT = 17,
        /// <summary>
        /// 小秘书
        /// </summary>
        FM_MODULE_SECRETARY = 18,
        /// <summary>
        /// boss副本
        /// </summary>
        FM_MODULE_DUNGEON_BOSS = 19,
        /// <summary>
        /// 阵营战地图
        /// </summary>
        FM_MODULE_CAMP_BATTLE_MAP = 23,
        /// <summary>
        /// 公会
        /// </summary>
        FM_MODULE_GUILD = 32,
        /// <summary>
        /// 公会领地
        /// </summary>
        FM_MODULE_GUILD_MANOR = 5,
        /// <summary>
        /// PK模式
        /// </summary>
        FM_MODULE_PK_MODE = 16,
        /// <summary>
        /// 拍卖行
        /// </summary>
        FM_MODULE_AUCTION_HOUSE = 33,
        /// <summary>
        /// 竞技场
        /// </summary>
        FM_MODULE_CLASH = 36,
        /// <summary>
        /// 排行榜
        /// </summary>
        FM_MODULE_RANK = 26,
        /// <summary>
        /// 宝石
        /// </summary>
        FM_MODULE_STONE = 24,
        /// <summary>
        /// 冲楼
        /// </summary>
        FM_MODULE_DUNGEON_CHONGLOU = 25,
        /// <summary>
        /// 经脉
        /// </summary>
        FM_MODULE_MERIDIANS = 15,
        /// <summary>
        /// 开服达人
        /// </summary>
        FM_MODULE_OPEN_SERVER = 38,
        /// <summary>
        /// BOSS地图
        /// </summary>
        FM_MODULE_BOSS_MAP = 39,
        /// <summary>
        /// 练功房
        /// </summary>
        FM_MODULE_DUNGEON_PRACTICE = 40,
        /// <summary>
        /// 更多功能
        /// </summary>
        FM_MODULE_MORE = 41,
        /// <summary>
        /// Members without a summary still map to server ids and must keep their numbers even
        /// though their features are not described here.
        /// </summary>
        FM_MODULE_CHICKEN = 43,
        FM_MODULE_DAILY_DISCOUNT = 44,
        /// <summary>
        /// 在线好礼
        /// </summary>
        FM_MODULE_ONLINE = 45,
        FM_MODULE_WIFI = 46,
        FM_MODULE_LIMIT_REWARD = 47,
        FM_MODULE_PERSONAL_REWARD = 48,
        FM_MODULE_BOSS_SEARCH = 49,
        FM_MODULE_MYTH_SHOP = 50,
        FM_MODULE_LIMIT_TIME_DISCOUNT = 51,
        FM_MODULE_MON_ATTACK_CITY = 52,
        FM_MODULE_SBTQ = 53,
        FM_MODULE_TITLE = 54,
        FM_MODULE_VIP_MORE = 55,
        /// <summary>
        /// Highest value in the range; no server id is expected to map onto it.
        /// </summary>
        _LastNotUse = 56,
    }
    /// <summary>
    /// Set in the inspector; CheckOwnFunction activates this object only when a PanelId with this
    /// number is owned.
    /// </summary>
    public FunctionModule hideModule;
}
