/*
 * Declares the data shapes for the game's configuration tables, with no logic of their own. Each
 * class marked [System.Serializable] describes one row or one nested value, and each class ending
 * in Tbl derives from ScriptableObject and exposes a single public List named data holding rows of
 * one row type. Unity's serializer fills these public fields by name when a table asset loads, so
 * data flows from the asset into data and from each row down through its nested classes and lists.
 * Nothing here indexes, validates or searches rows; lookup by id, level or key happens in code
 * that reads data.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    /// <summary>
    /// Every row class here holds only public fields, because Unity serializes public fields of a
    /// [System.Serializable] class and matches them by name. Renaming a field, such as key or value
    /// here, detaches it from values already stored in existing assets.
    /// </summary>
    [System.Serializable]
    public class OpenCondType
    {
        /// <summary>
        /// Both members are int, so a condition read from this pair can hold whole numbers only;
        /// anything beyond int range cannot be stored without changing the field type.
        /// </summary>
        public int key;
        public int value;
    }

    [System.Serializable]
    public class OpenEndTime
    {
        public int startTime;
        public int endTime;
    }

    /// <summary>
    /// One activity row combines scalar fields with two nested ActivityTime values and a list of
    /// int reward ids. The row stores only the ids; resolving them to reward rows is left to code
    /// that reads the table.
    /// </summary>
    [System.Serializable]
    public class OpenServerActivityConfig
    {
        public int id;
        public string name;
        /// <summary>
        /// Unity's serializer does not keep null for a nested serializable class field like this
        /// one; after an asset loads it holds an instance with default values, so null cannot serve
        /// as an "unset" marker.
        /// </summary>
        public ActivityTime openTime;
        public ActivityTime endTime;
        public List<int> rewards;
        public string desc;
        public string artId;
        public string toggleDesc;
    }

    /// <summary>
    /// A ScriptableObject table is created through ScriptableObject.CreateInstance or loaded as an
    /// asset, not with new. Its only state is data, so every reader of the table shares the same
    /// list.
    /// </summary>
    public class OpenServerActivityConfigTbl : ScriptableObject
    {
        /// <summary>
        /// The list order is whatever order the asset stores; nothing in this class sorts rows or
        /// rejects duplicate ids.
        /// </summary>
        public List<OpenServerActivityConfig> data;
    }

    [System.Serializable]
    public class OpenServerActivityRewardConfig
    {
        public int id;
        /// <summary>
        /// The normal and special reward sets use the same two element types, so code can treat
        /// rewardCurrency and specialRewardCurrency, or rewardGoods and specialRewardGoods, with
        /// one routine.
        /// </summary>
        public List<OpenServerActivityRewardRewardCurrency> rewardCurrency;
        public List<OpenServerActivityRewardRewardGoods> rewardGoods;
        public List<OpenServerActivityRewardRewardCurrency> specialRewardCurrency;
        public List<OpenServerActivityRewardRewardGoods> specialRewardGoods;
        public string desc;
    }

    public class OpenServerActivityRewardConfigTbl : ScriptableObject
    {
        public List<OpenServerActivityRewardConfig> data;
    }

    /// <summary>
    /// Pairs a currency named by string with an int amount. Because currency is a string, a
    /// mismatch in spelling between the asset and the reading code is not caught at compile time.
    /// </summary>
    [System.Serializable]
    public class OpenServerActivityRewardRewardCurrency
    {
        public string currency;
        public int value;
    }

    /// <summary>
    /// Several classes below share this goodsId, number, bind shape, but in C# they are distinct
    /// types, so a list of one cannot be assigned to a field of another without building new
    /// objects.
    /// </summary>
    [System.Serializable]
    public class OpenServerActivityRewardRewardGoods
    {
        public int goodsId;
        public int number;
        public int bind;
    }

    /// <summary>
    /// Every field is an int, so whatever range or rate a row gives is limited to whole numbers;
    /// any fractional value must come from scaling done by the reader.
    /// </summary>
    [System.Serializable]
    public class OpenServerInvest
    {
        public int min;
        public int max;
        public int rate;
        public int progress;
    }

    public class OpenServerInvestConfigTbl : ScriptableObject
    {
        public List<OpenServerInvest> data;
    }

    /// <summary>
    /// OpenTime and OpenTimeInteval both hold two ints but under different names, so serialized
    /// data for one does not load into the other.
    /// </summary>
    [System.Serializable]
    public class OpenTime
    {
        public int type;
        public int time;
    }

    [System.Serializable]
    public class OpenTimeInteval
    {
        public int openTime;
        public int endTime;
    }

    [System.Serializable]
    public class OperateActivityCondition
    {
        public int conditionType;
        public int value;
    }

    /// <summary>
    /// The address field here is a plain string; the table below stores OperateActivityData rows
    /// instead, whose address is an OperateUiLocation.
    /// </summary>
    [System.Serializable]
    public class OperateActivityConfig
    {
        public int id;
        public string name;
        public int type;
        public int openTime;
        public int closeTime;
        public int trailerTime;
        public int disappearTime;
        public List<int> rewards;
        public string address;
    }

    public class OperateActivityConfigTbl : ScriptableObject
    {
        /// <summary>
        /// The row type of this table is OperateActivityData, not OperateActivityConfig, so an
        /// asset of this table deserializes into the richer row shape with functionId and
        /// buttonAddress.
        /// </summary>
        public List<OperateActivityData> data;
    }

    [System.Serializable]
    public class OperateActivityData
    {
        public int id;
        public string name;
        public int type;
        public int isShowDesc;
        public string desc;
        public int openTime;
        public int closeTime;
        public int trailerTime;
        public int disappearTime;
        public List<int> rewards;
        /// <summary>
        /// Both address and buttonAddress are OperateUiLocation values, each a panel and func
        /// string pair; Unity loads them as instances even when the asset stores nothing for them.
        /// </summary>
        public OperateUiLocation address;
        public int functionId;
        public string specialDesc;
        public OperateUiLocation buttonAddress;
    }

    public class OperateActivityRewardConfigTbl : ScriptableObject
    {
        public List<OperateActivityRewardData> data;
    }

    [System.Serializable]
    public class OperateActivityRewardCurrency
    {
        public string currency;
        public int value;
    }

    /// <summary>
    /// A reward row joins a list of conditions with currency and goods rewards. Each list may hold
    /// any number of entries; nothing here limits how many conditions or rewards a row has.
    /// </summary>
    [System.Serializable]
    public class OperateActivityRewardData
    {
        public int id;
        public string name;
        public string desc;
        public List<OperateActivityCondition> conditions;
        /// <summary>
        /// Stored as an int; the code here does not scale or clamp it, so any range check belongs
        /// to the reader.
        /// </summary>
        public int percent;
        public List<OperateActivityRewardCurrency> rewardCurrency;
        public List<OperateActivityRewardGoods> rewardGoods;
    }

    [System.Serializable]
    public class OperateActivityRewardGoods
    {
        public int goodsId;
        public int number;
        public int bind;
    }

    [System.Serializable]
    public class OperateUiLocation
    {
        public string panel;
        public string func;
    }

    /// <summary>
    /// Each strategy row carries a list of resource names in resList alongside its int selectors;
    /// the strings are stored as written in the asset.
    /// </summary>
    [System.Serializable]
    public class PackageDownloadStrategy
    {
        public int strategyType;
        public int lv;
        public int taskId;
        public int loadType;
        public List<string> resList;
    }

    public class PackageDownloadStrategyTbl : ScriptableObject
    {
        public List<PackageDownloadStrategy> data;
    }

    /// <summary>
    /// Like the other goods entries, chance is an int, so any probability it expresses must be
    /// scaled by the reader.
    /// </summary>
    [System.Serializable]
    public class PackageGoodsList
    {
        public int id;
        public int num;
        public int bind;
        public int chance;
    }

    [System.Serializable]
    public class PathAddress
    {
        public string ui;
        /// <summary>
        /// The field is named funx; since serialization matches by name, it must keep exactly this
        /// spelling to read existing assets.
        /// </summary>
        public string funx;
    }

    [System.Serializable]
    public class PeopleBuyGoods
    {
        public int goodsId;
        public int number;
        public int bind;
    }

    [System.Serializable]
    public class PeopleBuyPrice
    {
        public string type;
        public int price;
    }

    /// <summary>
    /// A row keyed by petDocId with three string fields; the strings are stored exactly as the
    /// asset gives them and are not resolved to resources here.
    /// </summary>
    [System.Serializable]
    public class PetData
    {
        public int petDocId;
        public string petName;
        public string petRes;
        public string headIcon;
    }

    public class PetDataTbl : ScriptableObject
    {
        public List<PetData> data;
    }

    [System.Serializable]
    public class PlayerFightKv
    {
        public string key;
        public int value;
    }

    /// <summary>
    /// One row per level and career pair, carrying the limits and ranges for that row. Each min and
    /// max pair is stored separately, and nothing here checks that min does not exceed max.
    /// </summary>
    [System.Serializable]
    public class Playerlvcfg
    {
        public int level;
        public int career;
        /// <summary>
        /// Declared long rather than int, so it can hold values above 2,147,483,647; code that adds
        /// to or compares against it should use long arithmetic, as casting to int would lose the
        /// high bits.
        /// </summary>
        public long nextLvExp;
        public int hpLim;
        public int mpLim;
        public int minAttack;
        public int maxAttack;
        public int minMagicAttack;
        public int maxMagicAttack;
        public int minTaoistAttack;
        public int maxTaoistAttack;
        public int minDef;
        public int maxDef;
        public int minMagicDef;
        public int maxMagicDef;
        public int hit;
        public int dodge;
        public int critRatio;
        public int critResist;
        public int hpSpeed;
        public int mpSpeed;
        public int mpRecPow;
        public int maxResolveExp;
    }

    public class PlayerlvcfgTbl : ScriptableObject
    {
        public List<Playerlvcfg> data;
    }

    /// <summary>
    /// Coordinates are ints, so a Position can express only whole-number points.
    /// </summary>
    [System.Serializable]
    public class Position
    {
        public int x;
        public int y;
    }

    /// <summary>
    /// One content row per contentId; contentTime is kept as a string, and the body text is a list
    /// of strings.
    /// </summary>
    [System.Serializable]
    public class PostContentIdConfig
    {
        public int contentId;
        public string contentTitle;
        public string contentTime;
        /// <summary>
        /// Holds the content lines in asset order; a row with no lines has an empty list after
        /// deserialization.
        /// </summary>
        public List<string> detilContent;
    }

    public class PostContentIdConfigTbl : ScriptableObject
    {
        public List<PostContentIdConfig> data;
    }

    /// <summary>
    /// Combines display strings with a nested UiFunSs value and two int ids, funId and power; only
    /// the shape is defined here.
    /// </summary>
    [System.Serializable]
    public class PowerFData
    {
        public int id;
        public string funName;
        public string funIcon;
        public string describe;
        public UiFunSs fun;
        public int funId;
        public string decStr;
        public int power;
    }

    [System.Serializable]
    public class Powercfg
    {
        public string propertyname;
        public int propertyvalue;
    }

    public class PowercfgTbl : ScriptableObject
    {
        public List<Powercfg> data;
    }

    /// <summary>
    /// A PracticeItem pairs a times count with a list of PracticeTypeNumIsbindRate entries;
    /// RandomItem below has the same layout but with TypeNumIsbindRate elements.
    /// </summary>
    [System.Serializable]
    public class PracticeItem
    {
        public int times;
        public List<PracticeTypeNumIsbindRate> items;
    }

    [System.Serializable]
    public class PracticeTypeNumIsbindRate
    {
        public int type;
        public int num;
        public int isBind;
        public int rate;
    }

    /// <summary>
    /// Each practice row holds one OpenCondType pair and a list of RewardType key and value pairs;
    /// the key of a reward is a string while the key of openCond is an int.
    /// </summary>
    [System.Serializable]
    public class Practicecfg
    {
        public int id;
        public string resourceId;
        /// <summary>
        /// Reuses OpenCondType from the top of this file, so a change to that class changes how
        /// this field reads from assets too.
        /// </summary>
        public OpenCondType openCond;
        public int time;
        public List<RewardType> reward;
        public string sound;
    }

    public class PracticecfgTbl : ScriptableObject
    {
        public List<Practicecfg> data;
    }

    /// <summary>
    /// Costs are split into currency and goods lists, and attributes into attr and allAttr;
    /// isAllCost is an int flag whose meaning is left to the reader.
    /// </summary>
    [System.Serializable]
    public class PraticeGodWeaponDataCfg
    {
        public int id;
        public string name;
        public int lv;
        public int career;
        public string legendDesr;
        public List<GodEquipCurrency> costCurrencys;
        public List<GodEquipGoods> costGoods;
        public int isAllCost;
        public List<GodEquipPropertyList> attr;
        public List<GodEquipPropertyList> allAttr;
        public string upDesr;
        public string activeDesr;
        public string panelPic;
        /// <summary>
        /// Holds a RareWeaponGuideInfo, which stores only panelPath and panelSubType, a subset of
        /// RareEquipGuideInfo's fields.
        /// </summary>
        public RareWeaponGuideInfo guides;
        public int maxLv;
    }

    [System.Serializable]
    public class Progress
    {
        public int min;
        public int max;
    }

    [System.Serializable]
    public class Property
    {
        public string name;
        public int value;
    }

    /// <summary>
    /// key is an int while parms and forClient are strings, so any parameters packed into parms
    /// must be parsed by the reader.
    /// </summary>
    [System.Serializable]
    public class PropertyAttr
    {
        public int key;
        public string parms;
        public string forClient;
    }

    [System.Serializable]
    public class PropertyList
    {
        public string propertyType;
        public int propertyValue;
    }

    [System.Serializable]
    public class PropertyMountSkill
    {
        public string name;
        public int value;
    }

    /// <summary>
    /// Each goodsId maps to a list of QuickPrice entries, so one item can list more than one price
    /// type.
    /// </summary>
    [System.Serializable]
    public class QuickBuyData
    {
        public int goodsId;
        public List<QuickPrice> price;
    }

    public class QuickBuyDataTbl : ScriptableObject
    {
        public List<QuickBuyData> data;
    }

    [System.Serializable]
    public class QuickPrice
    {
        public string valType;
        public int val;
    }

    /// <summary>
    /// lv is a string here rather than an int, so comparing it with numeric levels requires
    /// parsing.
    /// </summary>
    [System.Serializable]
    public class RandomEventContent
    {
        public string lv;
        public List<TimeDetail> time;
        public List<Goodsz> reward;
    }

    public class RandomEventContentTbl : ScriptableObject
    {
        public List<RandomEventContent> data;
    }

    /// <summary>
    /// The three param fields are plain ints; their meaning per eventType is not fixed by this
    /// class.
    /// </summary>
    [System.Serializable]
    public class RandomEventData
    {
        public int eventNum;
        public string eventName;
        public int eventType;
        public int param1;
        public int param2;
        public int param3;
        public List<RandomTaskRewardDataGoods> award;
        public string mailTitle;
        public string mailContent;
    }

    [System.Serializable]
    public class RandomItem
    {
        public int times;
        public List<TypeNumIsbindRate> items;
    }

    [System.Serializable]
    public class RandomTaskRewardDataGoods
    {
        public int gid;
        public int number;
        public int bind;
    }

    /// <summary>
    /// A Range holds two Position values, so a scene row reaches a coordinate as, for example,
    /// initPositions[i].lt.x.
    /// </summary>
    [System.Serializable]
    public class Range
    {
        public Position lt;
        public Position rd;
    }

    [System.Serializable]
    public class RareEquipGuideInfo
    {
        public string panelPath;
        public string panelSubType;
        public string guideTitle;
        public string guideDes;
        public string iconName;
    }

    /// <summary>
    /// Groups a list of RareEquipGuideInfo entries under one id; the list may hold any number of
    /// guides.
    /// </summary>
    [System.Serializable]
    public class RareEquipGuidecfg
    {
        public int id;
        public List<RareEquipGuideInfo> guides;
    }

    public class RareEquipGuidecfgTbl : ScriptableObject
    {
        public List<RareEquipGuidecfg> data;
    }

    [System.Serializable]
    public class RareWeaponGuideInfo
    {
        public string panelPath;
        public string panelSubType;
    }

    [System.Serializable]
    public class RateChance
    {
        public int rate;
        public int chance;
    }

    [System.Serializable]
    public class RechargeConsumeActivityCondition
    {
        public int conditionType;
        public int value;
    }

    /// <summary>
    /// Open, close and disappear settings share the OpenCloseCondition type, so all three load with
    /// the same shape.
    /// </summary>
    [System.Serializable]
    public class RechargeConsumeActivityConfig
    {
        public int id;
        public string name;
        public int type;
        public string desc;
        public OpenCloseCondition openCondition;
        public OpenCloseCondition closeCondition;
        public OpenCloseCondition disappearTime;
        public List<int> rewards;
    }

    public class RechargeConsumeActivityConfigTbl : ScriptableObject
    {
        public List<RechargeConsumeActivityConfig> data;
    }

    /// <summary>
    /// The row type of this table is RechargeConsumeActivityRewardData, defined further down.
    /// </summary>
    public class RechargeConsumeActivityRewardConfigTbl : ScriptableObject
    {
        public List<RechargeConsumeActivityRewardData> data;
    }

    [System.Serializable]
    public class RechargeConsumeActivityRewardCurrency
    {
        public string currency;
        public int value;
    }

    [System.Serializable]
    public class RechargeConsumeActivityRewardData
    {
        public int id;
        public string name;
        public string desc;
        public List<RechargeConsumeActivityCondition> conditions;
        public int percent;
        /// <summary>
        /// rewardType uses RechargeConsumeActivityRewardType, which has the same conditionType and
        /// value fields as RechargeConsumeActivityCondition but is a separate type.
        /// </summary>
        public RechargeConsumeActivityRewardType rewardType;
        public List<RechargeConsumeActivityRewardCurrency> rewardCurrency;
        public List<RechargeConsumeActivityRewardGoods> rewardGoods;
        public AccompishLimit accLimit;
    }

    [System.Serializable]
    public class RechargeConsumeActivityRewardGoods
    {
        public int goodsId;
        public int number;
        public int bind;
    }

    [System.Serializable]
    public class RechargeConsumeActivityRewardType
    {
        public int conditionType;
        public int value;
    }

    /// <summary>
    /// Two GiftValue fields sit side by side, giftValue and firstGiftValue, letting one row hold
    /// both; yuanbao and rmb are plain ints.
    /// </summary>
    [System.Serializable]
    public class RechargeData
    {
        public int index;
        public int yuanbao;
        public int rmb;
        public GiftValue giftValue;
        public GiftValue firstGiftValue;
        public int resId;
    }

    public class RechargeDataTbl : ScriptableObject
    {
        public List<RechargeData> data;
    }

    [System.Serializable]
    public class RecipeSubtype
    {
        public string subtype;
        public string subtypedes;
    }

    [System.Serializable]
    public class RecipeType
    {
        public string type;
        public string typedes;
    }

    /// <summary>
    /// costMoney and costCurrencys both use GodEquipCurrency, so the two lists hold the same
    /// element shape under different names.
    /// </summary>
    [System.Serializable]
    public class RefreshGodWeaponDataCfg
    {
        public int id;
        public string name;
        public int career;
        public List<GodEquipGoods> costGoods;
        public List<GodEquipCurrency> costMoney;
        public List<GodEquipCurrency> costCurrencys;
        public int isAllCost;
        public string leftPic;
        public string upPic;
        public List<GodEquipPropertyList> limit;
    }

    /// <summary>
    /// The row type of this table is CfgRename.
    /// </summary>
    public class RenameDataTbl : ScriptableObject
    {
        public List<CfgRename> data;
    }

    [System.Serializable]
    public class ReplaceCurrencyCost
    {
        public string type;
        public int value;
    }

    [System.Serializable]
    public class ReplaceGoodsCost
    {
        public int goodsId;
        public int value;
    }

    [System.Serializable]
    public class RepurchaseCurrency
    {
        public string currencyType;
        public int number;
    }

    /// <summary>
    /// Each row keyed by id and goodsId lists what is returned, split into goods, currency, and two
    /// lists of StrengLuckType, each of which nests its own list of MaterialType.
    /// </summary>
    [System.Serializable]
    public class Resolvecfg
    {
        public int id;
        public int goodsId;
        /// <summary>
        /// A single MoneyType value rather than a list, unlike restoreCurrency below.
        /// </summary>
        public MoneyType costMoney;
        public List<MaterialType> restoreGoods;
        public List<StrengLuckType> restoreStrengGoods;
        public List<StrengLuckType> restoreLuckGoods;
        public List<MoneyType> restoreCurrency;
    }

    public class ResolvecfgTbl : ScriptableObject
    {
        public List<Resolvecfg> data;
    }

    [System.Serializable]
    public class Reward
    {
        public int gid;
        public int number;
        public int bind;
    }

    /// <summary>
    /// Combines three condition fields with a list of LivenessCurrency values; conditionParm is a
    /// string, the other two condition fields are ints.
    /// </summary>
    [System.Serializable]
    public class RewardCurrency
    {
        public int conditionRange;
        public int playerCondition;
        public string conditionParm;
        public List<LivenessCurrency> currency;
    }

    [System.Serializable]
    public class RewardData
    {
        public int itemId;
        public int num;
        public int goodBindType;
        public int percentage;
    }

    [System.Serializable]
    public class RewardGoods
    {
        public int goodsId;
        public int number;
        public int bind;
    }

    [System.Serializable]
    public class RewardGoodsType
    {
        public int cfgId;
        public int num;
        public int bind;
    }

    /// <summary>
    /// Drop data nests three levels: a RewardInfo holds RewardInfoDest entries, each holding a list
    /// of RewardData, so one drop item is reached as commonDropGoods[i].rewardInfoDest[j].lists[k].
    /// </summary>
    [System.Serializable]
    public class RewardInfo
    {
        public int randomRatio;
        public List<RewardInfoDest> rewardInfoDest;
    }

    [System.Serializable]
    public class RewardInfoDest
    {
        /// <summary>
        /// randomCount and isFilter are plain ints; how many entries of lists are drawn is decided
        /// by the reader, not here.
        /// </summary>
        public int randomCount;
        public int isFilter;
        public List<RewardData> lists;
    }

    [System.Serializable]
    public class RewardTitleType
    {
        public int type;
        public int id;
    }

    [System.Serializable]
    public class RewardType
    {
        public string key;
        public int value;
    }

    /// <summary>
    /// The field is named currentcy; renaming it would stop existing assets from filling it.
    /// </summary>
    [System.Serializable]
    public class SaleCurrency
    {
        public string currentcy;
        public int count;
    }

    [System.Serializable]
    public class SaleGood
    {
        public int goodId;
        public int count;
        public int bind;
    }

    /// <summary>
    /// Goods, currency and rewardID are separate lists, each of any length; resID is a string.
    /// </summary>
    [System.Serializable]
    public class SceneChestInfo
    {
        public int id;
        public List<Gnb> goods;
        public List<Cv> currency;
        public string resID;
        public List<GoodsSkybox> rewardID;
    }

    public class SceneChestInfoTbl : ScriptableObject
    {
        public List<SceneChestInfo> data;
    }

    /// <summary>
    /// A spawn row for one monster in one scene. Time values are strings, the spawn area is a
    /// Range, and drops reuse RewardInfo, so the same nesting applies as described for RewardInfo.
    /// </summary>
    [System.Serializable]
    public class SceneMon
    {
        public int index;
        public int sceneId;
        public int monId;
        public string monname;
        public int number;
        /// <summary>
        /// Unity loads this as a Range instance with default corner Positions when the asset stores
        /// nothing, so the corners read as zeros rather than null.
        /// </summary>
        public Range range;
        public string beginTime;
        public string endTime;
        public string refreshTime;
        public string reliveTime;
        public List<AwardValue> rewardValues;
        public string dropVest;
        /// <summary>
        /// commonDropGoods and specDropGoods share the RewardInfo type, so one routine can read
        /// either list.
        /// </summary>
        public List<RewardInfo> commonDropGoods;
        public List<AwardValue> commonDropHonor;
        public List<RewardInfo> specDropGoods;
        public List<CurrencyInfo> dropCurrency;
        public int showMinimap;
    }

    public class SceneMonTbl : ScriptableObject
    {
        public List<SceneMon> data;
    }

    /// <summary>
    /// The row type of this table is SceneTemplate, defined next.
    /// </summary>
    public class SceneTbl : ScriptableObject
    {
        public List<SceneTemplate> data;
    }

    [System.Serializable]
    public class SceneTemplate
    {
        /// <summary>
        /// Each member takes its value from a ConfigGroup constant, which must be a compile-time
        /// integral constant for this to compile. sceneType below is an int, so checks need a cast,
        /// as in (SceneType)sceneType == SceneType.TOPWAR; any int casts without error even if it
        /// matches no member.
        /// </summary>
        public enum SceneType { CAMP_WAR = ConfigGroup.SCENE_TYPE_CAMP_BATTLE, GUILD_MANOR = ConfigGroup.SCENE_TYPE_GUILD_MANOR, TOPWAR = ConfigGroup.SCENE_TYPE_PALACE }
        public int sceneId;
        /// <summary>
        /// Kept as int rather than SceneType, so Unity stores the raw number and any value,
        /// including ones outside the enum, loads unchanged.
        /// </summary>
        public int sceneType;
        public string sceneName;
        public int resId;
        public int maskId;
        public string smallMapId;
        public List<Range> initPositions;
        public List<Range> releavePositions;
        public int safeArea;
        public List<Condition> enterCond;
        public List<int> elem;
        public List<NpcPosition> npc;
        public int acrossPerson;
        public int acrossMonster;
        public int monsterOverlapping;
        public int maxPerson;
        public List<int> banSkills;
        public List<int> banGoodslist;
        public int isPk;
        public int rookie;
        public int mount;
        public int relive;
        public int reliveTeam;
        public int isSingle;
        public int waveCount;
        public int viewType;
        public int viewPlayerCount;
    }

    /// <summary>
    /// Holds display strings, an int lv, and a nested UiFunS value; note UiFunS here and UiFunSs in
    /// PowerFData are different types.
    /// </summary>
    [System.Serializable]
    public class Secretary
    {
        public int id;
        public string btnName;
        public string funIcon;
        public string funName;
        public int lv;
        public string describe;
        public UiFunS fun;
        public string decStr;
    }

    public class SecretaryDataTbl : ScriptableObject
    {
        public List<Secretary> data;
    }

    /// <summary>
    /// The field is named opear; it stays with that spelling because assets are matched by field
    /// name.
    /// </summary>
    [System.Serializable]
    public class ShopBuyOrShow
    {
        public int key;
        public int opear;
        public string value;
    }

    [System.Serializable]
    public class ShopPrice
    {
        public string type;
        public int price;
    }

    [System.Serializable]
    public class ShopShowTime
    {
        public int type;
        public int time;
    }

    [System.Serializable]
    public class ShowItem
    {
        public int lv;
        public List<int> itemlist;
    }

    [System.Serializable]
    public class SignAwardTypeNum
    {
        public string type;
        public int num;
    }

    [System.Serializable]
    public class SignAwardTypeNumIsBind
    {
        public int type;
        public int num;
        public int isBind;
    }

    public class SignDataTbl : ScriptableObject
    {
        public List<SignTemplate> data;
    }

    /// <summary>
    /// A sign row holds two reward lists: item entries with int type, and value entries with string
    /// type.
    /// </summary>
    [System.Serializable]
    public class SignTemplate
    {
        public int index;
        public int type;
        public List<SignAwardTypeNumIsBind> item;
        public List<SignAwardTypeNum> value;
    }

    /// <summary>
    /// value is a string, so effects whose values are numeric must be parsed by the reader.
    /// </summary>
    [System.Serializable]
    public class SkillEffect
    {
        public int index;
        public int type;
        public int target;
        public string value;
    }

    [System.Serializable]
    public class SkillEffectPositionInfo
    {
        public string effectResId;
        public int effectPosition;
        public int effectDelay;
    }

    [System.Serializable]
    public class SkillGroup
    {
        public int career;
        public int skillId;
        public int groupId;
    }

    public class SkillGroupTbl : ScriptableObject
    {
        public List<SkillGroup> data;
    }

    [System.Serializable]
    public class SkillNum
    {
        public int skill;
        public int num;
    }

    /// <summary>
    /// A skill row lists visual effects in three SkillEffectPositionInfo lists and gameplay data in
    /// UseCond and SkillEffect lists; useCond and useCost share the UseCond element type.
    /// </summary>
    [System.Serializable]
    public class Skillcfg
    {
        public int id;
        public int stage;
        public string name;
        public string desc;
        public List<int> descValue;
        public int icon;
        public int direction;
        /// <summary>
        /// Each effect entry holds a resource id string with int position and delay, so one skill
        /// stage can list several effects in order.
        /// </summary>
        public List<SkillEffectPositionInfo> beginResId;
        public List<SkillEffectPositionInfo> flyResId;
        public List<SkillEffectPositionInfo> endResId;
        public int level;
        public int type;
        public int cdTime;
        public int pubCdTime;
        public int career;
        public int distance;
        public int target;
        public int range;
        public List<UseCond> useCond;
        public List<UseCond> useCost;
        public List<SkillEffect> useEffect;
        public int combat;
        public int scaleSize;
        public int delayHurt;
    }

    public class SkillcfgTbl : ScriptableObject
    {
        public List<Skillcfg> data;
    }

    /// <summary>
    /// The opeartion field and its type OpeartionType keep this spelling, since both the serialized
    /// name and the type name are used as written.
    /// </summary>
    [System.Serializable]
    public class Skillupcfg
    {
        public int id;
        public int level;
        public int stage;
        public OpeartionType opeartion;
    }

    public class SkillupcfgTbl : ScriptableObject
    {
        public List<Skillupcfg> data;
    }

    /// <summary>
    /// Pairs two int levels; nothing here relates or bounds them.
    /// </summary>
    [System.Serializable]
    public class SoulLvPlayerLv
    {
        public int soulLv;
        public int playerLv;
    }

    [System.Serializable]
    public class SpecialBoss
    {
        public int bossId;
        public int sceneId;
        public string name;
        public string bossRes;
        public string startEvent;
        public string disapperEvent;
    }

    [System.Serializable]
    public class SpecialBossReward
    {
        public int type;
        public int num;
        public int isBind;
    }

    [System.Serializable]
    public class SpecialBossTime
    {
        public int type;
        public int time;
    }

    /// <summary>
    /// Holds a single string and nothing else.
    /// </summary>
    [System.Serializable]
    public class SpreeConf
    {
        public string spree;
    }

    [System.Serializable]
    public class StaBuy
    {
        public int id;
        public int point;
        public BuyStaPrice price;
    }

    [System.Serializable]
    public class StarPointLv
    {
        public int star;
        public int point;
        public int soulId;
        public int lv;
    }

    /// <summary>
    /// Wraps a single int type in its own class, so it serializes as a nested object rather than a
    /// bare int.
    /// </summary>
    [System.Serializable]
    public class StoneGoodsSubtype
    {
        public int type;
    }

    [System.Serializable]
    public class StoneUpdateCfg
    {
        public int lv;
        public int extra;
        public int exp;
    }

    public class StoneUpdateCfgTbl : ScriptableObject
    {
        public List<StoneUpdateCfg> data;
    }

    [System.Serializable]
    public class StoneUpdateRatioCfg
    {
        public int lv;
        public int color;
        public int ratio;
    }

    public class StoneUpdateRatioCfgTbl : ScriptableObject
    {
        public List<StoneUpdateRatioCfg> data;
    }

    [System.Serializable]
    public class StrenLvLimit
    {
        public int min;
        public int max;
        public int lv;
    }

    /// <summary>
    /// The row type of this table is StrenLvLimit, each row holding min, max and lv as ints.
    /// </summary>
    public class StrenLvLimitDataTbl : ScriptableObject
    {
        public List<StrenLvLimit> data;
    }

    /// <summary>
    /// id is the only numeric field; the four description strings and icon are stored as the asset
    /// gives them.
    /// </summary>
    [System.Serializable]
    public class StrengDescType
    {
        public string str1;
        public string str2;
        public string str3;
        public string operdesc;
        public string icon;
        public int id;
    }

    [System.Serializable]
    public class StrengGoods
    {
        public int id;
        public int num;
    }

    /// <summary>
    /// Each entry pairs a level with a list of MaterialType, and Resolvecfg uses lists of these, so
    /// materials there nest two lists deep.
    /// </summary>
    [System.Serializable]
    public class StrengLuckType
    {
        public int level;
        public List<MaterialType> material;
    }

    /// <summary>
    /// Mixes int settings with two Currency values and three GoodsList lists; successBase and
    /// buyBase share the Currency type, and the three material lists share GoodsList.
    /// </summary>
    [System.Serializable]
    public class Strengthen
    {
        public int strengthenLevel;
        public int currencyBase;
        public int chance;
        public int extraProperty;
        public Currency successBase;
        public Currency buyBase;
        public List<GoodsList> successBaseMaterial;
        public List<GoodsList> buyBaseMaterial;
        public List<GoodsList> stone;
    }

    [System.Serializable]
    public class StrengthenExtendCurrencyCost
    {
        public string type;
        public int value;
    }

    [System.Serializable]
    public class StrengthenExtendGoodsCost
    {
        public int goodsId;
        public int value;
    }

    [System.Serializable]
    public class StrengthenRatio
    {
        public int position;
        public int ratio;
    }

    public class StrengthenRatioTbl : ScriptableObject
    {
        public List<StrengthenRatio> data;
    }

    public class StrengthenTbl : ScriptableObject
    {
        public List<Strengthen> data;
    }

    /// <summary>
    /// triggerCond and takeEffectCond are lists of strings, so any structured condition in them
    /// must be parsed by the reader; askuse and multipleuse are ints.
    /// </summary>
    [System.Serializable]
    public class SubTypeuiCfg
    {
        public int id;
        public int subtype;
        public UiPanel ui;
        public int funcid;
        public int askuse;
        public List<string> triggerCond;
        public List<string> takeEffectCond;
        public int multipleuse;
    }

    public class SubTypeuiCfgTbl : ScriptableObject
    {
        public List<SubTypeuiCfg> data;
    }

    [System.Serializable]
    public class SuiltShowAttr
    {
        public int showNum;
        public List<string> showProperty;
    }

    /// <summary>
    /// Two lists of the same SuitPropertyBase type, percAdd and valAdd, so percentage and flat
    /// entries share one element shape.
    /// </summary>
    [System.Serializable]
    public class SuitProperty
    {
        public List<SuitPropertyBase> percAdd;
        public List<SuitPropertyBase> valAdd;
    }

    [System.Serializable]
    public class SuitPropertyBase
    {
        public string type;
        public int value;
    }

    [System.Serializable]
    public class SuitSkillLv
    {
        public int skillId;
        public int val;
    }

    /// <summary>
    /// TaskAccessTarget and TaskDeliveryTarget have identical fields but are distinct types, so
    /// neither can stand in for the other without copying.
    /// </summary>
    [System.Serializable]
    public class TaskAccessTarget
    {
        public int npcId;
        public int sceneId;
    }

    /// <summary>
    /// All three parts of a task condition are strings, so numeric values in condVal1 or condVal2
    /// must be parsed by the reader.
    /// </summary>
    [System.Serializable]
    public class TaskCond
    {
        public string condKey;
        public string condVal1;
        public string condVal2;
    }

    [System.Serializable]
    public class TaskDeliveryTarget
    {
        public int npcId;
        public int sceneId;
    }

    /// <summary>
    /// A task reward entry joins a number, condition and cost lists, and one TaskRewardData value.
    /// </summary>
    [System.Serializable]
    public class TaskReward
    {
        public int no;
        public List<TaskRewardCondition> condition;
        public List<TaskRewardCost> cost;
        public TaskRewardData data;
    }

    [System.Serializable]
    public class TaskRewardCondition
    {
        public string key;
        public string value;
    }

    /// <summary>
    /// Has the same key and value string fields as TaskRewardCondition but is a separate type.
    /// </summary>
    [System.Serializable]
    public class TaskRewardCost
    {
        public string key;
        public string value;
    }
}
