/*
 * Declares the second run of config data shapes: task, title, transfer, VIP, wing and other rows
 * with their ScriptableObject tables, filled by Unity's serializer from assets. MonsterType,
 * SceneType and the enums give names to int values stored in rows, each copying a ConfigGroup
 * constant, so code can compare row fields against names instead of bare numbers. Several rows
 * reuse types from the A-to-Cl rows, such as AttrsData, CountValue and CfgActivityActivityData.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    /// <summary>
    /// Rows and tables from "TaskRewardData" to "Z", following on from Config.cs, plus the value
    /// enums that the older skill templates and the callers name in this namespace.
    /// </summary>
    /// <summary>
    /// Values of MonData.type.
    /// </summary>
    public class MonsterType
    {
        /// <summary>
        /// Constants in a class rather than an enum, so each is a plain int that needs no cast;
        /// const values are compiled into each use.
        /// </summary>
        public const int BOSS = ConfigGroup.MON_TYPE_BOSS;
    }

    /// <summary>
    /// Values of SceneTemplate.sceneType (ConfigGroup.SCENE_TYPE_*); elite_scene is the scene
    /// whose collecting has a daily limit, the mine.
    /// </summary>
    public class SceneType
    {
        public const int KUAFU_ZHAN = ConfigGroup.SCENE_TYPE_CROSS_FIGHT;
        /// <summary>
        /// Same value as KUAFU_ZHAN, so one switch cannot use both as case labels; either name
        /// matches the same scenes.
        /// </summary>
        public const int cross_server_battle = ConfigGroup.SCENE_TYPE_CROSS_FIGHT;
        public const int elite_scene = ConfigGroup.SCENE_TYPE_MINE;
    }

    public enum SkillBuffTrigger
    {
        None,
    }

    public enum SkillBuffType
    {
        None,
    }

    public enum SkillEffectPosition
    {
        None,
    }

    public enum SkillEffectType
    {
        None,
    }

    public enum SkillType
    {
        None,
    }

    [System.Serializable]
    public class TaskRewardData
    {
        /// <summary>
        /// Three reward kinds as separate lists: goods, currency and guild; a row may fill any of
        /// them.
        /// </summary>
        public List<TaskRewardDataGoods> goods;
        public List<TaskRewardDataCurrency> currency;
        public List<TaskRewardDataGuild> guild;
    }

    [System.Serializable]
    public class TaskRewardDataCurrency
    {
        /// <summary>
        /// Named by a string, as in ActivityRewardCurrency.
        /// </summary>
        public string currency;
        public int count;
    }

    [System.Serializable]
    public class TaskRewardDataGoods
    {
        public int gid;
        public int number;
    }

    [System.Serializable]
    public class TaskRewardDataGuild
    {
    }

    [System.Serializable]
    public class TaskTalkData
    {
        /// <summary>
        /// Nothing here orders the rows by index; data keeps the asset's order.
        /// </summary>
        public int talkId;
        public int index;
        public string content;
    }

    public class TaskTalkTbl : ScriptableObject
    {
        public List<TaskTalkData> data;
    }

    [System.Serializable]
    public class TaskTarget
    {
        public int type;
        public int id;
        /// <summary>
        /// dest is an int beside type and id, with free text in client.
        /// </summary>
        public int dest;
        public string client;
    }

    [System.Serializable]
    public class Taskcfg
    {
        public int id;
        public int type;
        public string name;
        public string desc;
        public string taskIcon;
        /// <summary>
        /// isSuppTransfer is an int, not a bool.
        /// </summary>
        public int isSuppTransfer;
        public string accessWay;
        /// <summary>
        /// Access and delivery each have a way string and a target object; access also has its
        /// condition list.
        /// </summary>
        public TaskAccessTarget accessTarget;
        public List<TaskCond> accessCond;
        public string deliveryWay;
        public TaskDeliveryTarget deliveryTarget;
        public List<TaskTarget> target;
        /// <summary>
        /// A list of TaskReward, a different type from TaskRewardData above.
        /// </summary>
        public List<TaskReward> reward;
        /// <summary>
        /// The function to open, as a uiName and funName pair.
        /// </summary>
        public UiFunS openFunction;
    }

    public class TaskcfgTbl : ScriptableObject
    {
        public List<Taskcfg> data;
    }

    [System.Serializable]
    public class TeamBossCfg
    {
        public int id;
        public string name;
        public string icon;
        public int minLevel;
        /// <summary>
        /// minLevel, minPlayer and times are plain ints; the row enforces none of them.
        /// </summary>
        public int minPlayer;
        public int power;
        public int times;
        public List<int> goodsShow;
    }

    public class TeamBossDataTbl : ScriptableObject
    {
        public List<TeamBossCfg> data;
    }

    public class TimeActiivtyRewardConfigTbl : ScriptableObject
    {
        public List<TimeActivityRewardData> data;
    }

    [System.Serializable]
    public class TimeActivityCondition
    {
        public int type;
        /// <summary>
        /// type is an int and value a string, so numeric values arrive as text to parse.
        /// </summary>
        public string value;
    }

    public class TimeActivityConfigTbl : ScriptableObject
    {
        /// <summary>
        /// Rows are CfgActivityActivityData, declared with the A-to-Cl rows.
        /// </summary>
        public List<CfgActivityActivityData> data;
    }

    [System.Serializable]
    public class TimeActivityRewardData
    {
        public int id;
        public string desc;
        public List<TimeActivityCondition> conditions;
        public List<RewardGoods> rewardGoods;
    }

    [System.Serializable]
    public class TimeDetail
    {
        public int openTime;
        /// <summary>
        /// endTime here, where ActiveSceneTime says closeTime; the two spans are different types.
        /// </summary>
        public int endTime;
    }

    [System.Serializable]
    public class TipsData
    {
        public int tipsId;
        public int chatType;
        public string content;
        public List<int> tipsType;
        /// <summary>
        /// tipsType and tipsFunc are separate lists; nothing ties their entries by position.
        /// </summary>
        public List<UiUrl> tipsFunc;
    }

    public class TipsDataTbl : ScriptableObject
    {
        public List<TipsData> data;
    }

    [System.Serializable]
    public class TitleCondition
    {
        public int cond;
        public int num;
    }

    [System.Serializable]
    public class TitleShowData
    {
        public string dec;
        public int typeCareer;
        public int typeMin;
        /// <summary>
        /// A line to show, with its career and a min and max pair.
        /// </summary>
        public int typeMax;
    }

    [System.Serializable]
    public class Titlecfg
    {
        public int id;
        public int type;
        public string name;
        public string desc;
        public string color;
        public int career;
        /// <summary>
        /// isText and aquireType are ints; titleSceneId is a string, not an int like other scene
        /// ids.
        /// </summary>
        public int isText;
        public int aquireType;
        public string titleSceneId;
        public TitleCondition condition;
        public List<TitleShowData> attrsShow;
    }

    public class TitlecfgTbl : ScriptableObject
    {
        public List<Titlecfg> data;
    }

    public class TransferTbl : ScriptableObject
    {
        /// <summary>
        /// Holds TransferTemplate rows, declared just below.
        /// </summary>
        public List<TransferTemplate> data;
    }

    [System.Serializable]
    public class TransferTemplate
    {
        public int transferId;
        public int sceneId;
        public string sceneName;
        public Range currentRange;
    }

    [System.Serializable]
    public class TypeNumIsbind
    {
        public int type;
        public int num;
    }

    [System.Serializable]
    public class TypeNumIsbindRate
    {
    }

    [System.Serializable]
    public class UiAddress
    {
        public string ui;
        public string funx;
    }

    /// <summary>
    /// UiFun, UiFunS and UiFunSs have the same two string fields but are distinct types, so none
    /// converts to another.
    /// </summary>
    [System.Serializable]
    public class UiFun
    {
        public string uiName;
        public string funName;
    }

    [System.Serializable]
    public class UiFunS
    {
        public string uiName;
        public string funName;
    }

    [System.Serializable]
    public class UiFunSs
    {
        public string uiName;
        public string funName;
    }

    [System.Serializable]
    public class UiLocation
    {
        /// <summary>
        /// UiLocation and UiPanel share the panel and func shape but are separate types.
        /// </summary>
        public string panel;
        public string func;
    }

    [System.Serializable]
    public class UiPanel
    {
        public string panel;
        public string func;
    }

    [System.Serializable]
    public class UiUrl
    {
        public string url;
        public int funcId;
    }

    [System.Serializable]
    public class UpConds
    {
        /// <summary>
        /// A cond and value pair; WakanTemplate.conds lists these.
        /// </summary>
        public int cond;
        public int value;
    }

    [System.Serializable]
    public class UpCondsType
    {
        /// <summary>
        /// key is a string here, where UpConds uses an int cond.
        /// </summary>
        public string key;
        public int value;
    }

    [System.Serializable]
    public class UpCostType
    {
        public int value;
    }

    [System.Serializable]
    public class UpCosts
    {
        /// <summary>
        /// A cost and value pair; WakanTemplate.costs lists these.
        /// </summary>
        public int cost;
        public int value;
    }

    [System.Serializable]
    public class UpCostsType
    {
        public string key;
        public int value;
    }

    [System.Serializable]
    public class UpCurrency
    {
        /// <summary>
        /// CfgMedalUpgrade.upCurrency lists these, with the currency named by a string.
        /// </summary>
        public string type;
        public int num;
    }

    [System.Serializable]
    public class UseCond
    {
        /// <summary>
        /// The player attribute is named by a string.
        /// </summary>
        public string playerAttr;
        public int value;
    }

    [System.Serializable]
    public class ValueReward
    {
        public string valueType;
        public int number;
    }

    [System.Serializable]
    public class ValueTypeNum
    {
        public int num;
    }

    public enum VariantType
    {
        None,
    }

    [System.Serializable]
    public class VipData
    {
        public int level;
        public int needExp;
        public int giftId;
        public string desc;
        /// <summary>
        /// privilege and reward are lists, so a VIP row may hold several of each.
        /// </summary>
        public List<VipPrivilege> privilege;
        public List<VipReward> reward;
    }

    public class VipDataTbl : ScriptableObject
    {
        public List<VipData> data;
    }

    [System.Serializable]
    public class VipPrivilege
    {
        public int function;
        /// <summary>
        /// parms is kept as text; the type does not say how it is read.
        /// </summary>
        public string parms;
    }

    /// <summary>
    /// Privilege function ids, compared with VipPrivilege.function after an (int) cast.
    /// </summary>
    public enum VipPrivilegeType
    {
        /// <summary>
        /// An enum member needs a constant, so this ConfigGroup value must be const.
        /// </summary>
        DUNGEON_NOCD = ConfigGroup.VIP_PRIVILEGE_FUNCTION_DUNGEON_SWEEP_NOCD,
    }

    [System.Serializable]
    public class VipReward
    {
        public int career;
        /// <summary>
        /// One reward list per career entry, with Goods as the element type.
        /// </summary>
        public List<Goods> reward;
    }

    [System.Serializable]
    public class VipSpeakercfg
    {
        public int viplv;
        public string headerColor;
        public List<string> contentColor;
        /// <summary>
        /// fontSize and speed are floats, the only ones among these rows.
        /// </summary>
        public float fontSize;
        public float speed;
    }

    public class VipSpeakercfgTbl : ScriptableObject
    {
        public List<VipSpeakercfg> data;
    }

    [System.Serializable]
    public class WakanAttrs
    {
        /// <summary>
        /// Uses AttrsData from the A-to-Cl rows, a name and value pair.
        /// </summary>
        public List<AttrsData> add;
    }

    public class WakanTbl : ScriptableObject
    {
        public List<WakanTemplate> data;
    }

    [System.Serializable]
    public class WakanTemplate
    {
        public int level;
        /// <summary>
        /// Conditions, costs and attributes for one level, as UpConds, UpCosts and WakanAttrs.
        /// </summary>
        public List<UpConds> conds;
        public List<UpCosts> costs;
        public WakanAttrs attrs;
    }

    [System.Serializable]
    public class Wingcfg
    {
        /// <summary>
        /// id is a long while lastId and nextId are ints; comparing them widens the ints.
        /// </summary>
        public long id;
        public int lastId;
        public int nextId;
        public int wingLevel;
        public int fights;
        public int successChance;
        public int upMeterialShopId;
        public string paintResourceId;
        public string panelResourceId;
        public List<Property> extraAttrs;
        public List<Property> activeIngot;
        /// <summary>
        /// extraAttrs and activeIngot share the Property type; upCond lists GoodsList entries.
        /// </summary>
        public List<GoodsList> upCond;
    }

    public class WingcfgTbl : ScriptableObject
    {
        public List<Wingcfg> data;
    }

    [System.Serializable]
    public class Wingcfgnew
    {
        public int id;
        public string name;
        public int career;
        public int activeLv;
        public int activeGold;
        public int activeBindGold;
        public int vipLvRequire;
        public int isVipWing;
        public int isFirstChargeGift;
        public int starCount;
        public int starLv;
        public int interval;
        public string panelImgId;
        public string panelResourceId;
        public string sceneResourceId;
        /// <summary>
        /// Three increments, for gold, bind gold and material, each a single nested object.
        /// </summary>
        public Increment goldIncre;
        public Increment bindGoldIncre;
        public Increment materialIncre;
        /// <summary>
        /// upCountLimit, uplvGold and uplvBindGold are CountValue lists, so their counts arrive as
        /// strings.
        /// </summary>
        public List<CountValue> upCountLimit;
        public List<CountValue> uplvGold;
        public List<CountValue> uplvBindGold;
        public List<GoodsList> uplvCond;
    }

    public class WingcfgnewTbl : ScriptableObject
    {
        public List<Wingcfgnew> data;
    }

    public class WordsDataTbl : ScriptableObject
    {
        /// <summary>
        /// Rows here are plain strings, with no row class around them.
        /// </summary>
        public List<string> data;
    }

    [System.Serializable]
    public class XY
    {
    }
}

namespace Config.XmlData
{
}
