/*
 * Declares the data shapes Unity's serializer fills from the config assets: a ScriptableObject
 * table class owns one list of rows, and each row is a [Serializable] class whose nested objects
 * and lists hold its conditions, costs, rewards and time spans. Loading fills the table, then
 * every row, then each row's nested parts by the same rule, so renaming a field here drops the
 * value the asset stored under the old name. Apart from CompleteListSave, whose member takes its
 * number from a ConfigGroup constant, the file holds data and no behavior.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    /// <summary>
    /// Rows and tables from "A" to "Cl", in the same form as Config.cs: each table asset holds its
    /// rows in one public "data" list, and every field is matched by name when an asset is loaded.
    /// </summary>
    [System.Serializable]
    public class AcitivityConditionData
    {
        /// <summary>
        /// Key of the row; data is a plain list, so finding a row by id means searching it.
        /// </summary>
        public int id;
        public string desc;
        /// <summary>
        /// After Unity loads an asset, nested lists such as this are empty rather than null when
        /// the row has none; a row made with new in code starts with them null.
        /// </summary>
        public List<AcitivityCondition> conditions;
        public AcitivityRewardType rewardType;
        public List<ActivityRewardGoods> rewardGoods;
        public List<ActivityRewardCurrency> rewardCurrency;
    }

    /// <summary>
    /// Not marked [Serializable]: a ScriptableObject is the asset itself, and its public data field
    /// is saved without the attribute.
    /// </summary>
    public class AcitivityConditionConfigTbl : ScriptableObject
    {
        public List<AcitivityConditionData> data;
    }

    /// <summary>
    /// The attribute lets Unity save this class inside a list or field of another; without it,
    /// every field of this type would be skipped on load.
    /// </summary>
    [System.Serializable]
    public class AcitivityCondition
    {
        public int value;
    }

    [System.Serializable]
    public class AcitivityRewardType
    {
        public string value;
    }

    [System.Serializable]
    public class AccompishLimit
    {
    }

    [System.Serializable]
    public class ActiveGodWeaponCond
    {
        /// <summary>
        /// One prerequisite as a pair of a config id and a level; activeCond lists several.
        /// </summary>
        public int cfgId;
        public int lv;
    }

    [System.Serializable]
    public class ActiveGodWeaponDataCfg
    {
        public int id;
        public string name;
        /// <summary>
        /// The prerequisites and the two cost lists, currency and goods, are kept apart, so a row
        /// can leave any of them empty.
        /// </summary>
        public List<ActiveGodWeaponCond> activeCond;
        public List<GodEquipCurrency> costCurrencys;
        public List<GodEquipGoods> costGoods;
    }

    [System.Serializable]
    public class ActiveReward
    {
        /// <summary>
        /// Kept as text; no type here parses it.
        /// </summary>
        public string condsForClient;
        public List<ActiveRewardItem> rewardData;
    }

    [System.Serializable]
    public class ActiveRewardItem
    {
        public int goodsid;
        public int num;
    }

    [System.Serializable]
    public class ActiveSceneTemplate
    {
        public int sceneType;
        /// <summary>
        /// A scene type can have several open and close spans, one ActiveSceneTime each.
        /// </summary>
        public List<ActiveSceneTime> time;
        public List<FunExString> frontData;
    }

    [System.Serializable]
    public class ActiveSceneTime
    {
        public int openTime;
        public int closeTime;
    }

    public class ActiveSceneTimeTbl : ScriptableObject
    {
        public List<ActiveSceneTemplate> data;
    }

    [System.Serializable]
    public class ActivityConfig
    {
        public int id;
        /// <summary>
        /// Plain ints; the type does not say which table they refer to.
        /// </summary>
        public List<int> condiRewards;
    }

    public class ActivityConfigTbl : ScriptableObject
    {
        public List<ActivityConfig> data;
    }

    [System.Serializable]
    public class ActivityPostLabelConfig
    {
    }

    public class ActivityPostLabelConfigTbl : ScriptableObject
    {
        public List<ActivityPostLabelConfig> data;
    }

    [System.Serializable]
    public class ActivityRewardCurrency
    {
        /// <summary>
        /// The currency is named by a string, so a misspelled name in an asset still loads without
        /// error.
        /// </summary>
        public string currency;
        public int value;
    }

    [System.Serializable]
    public class ActivityRewardGoods
    {
        public int goodsId;
        public int number;
    }

    [System.Serializable]
    public class ActivityTime
    {
    }

    [System.Serializable]
    public class ActivityUpdatedLabelConfig
    {
        public string title;
        public List<string> content;
    }

    public class ActivityUpdatedLabelConfigTbl : ScriptableObject
    {
        public List<ActivityUpdatedLabelConfig> data;
    }

    [System.Serializable]
    public class ActivityWelfareConfig
    {
        public int funId;
        public string icon;
        public string des;
        /// <summary>
        /// One UI target as two strings, ui and funx, with the date list and time spans beside it
        /// in the same row.
        /// </summary>
        public UiAddress address;
        public List<int> date;
        public List<OpenTimeInteval> time;
    }

    public class ActivityWelfareConfigTbl : ScriptableObject
    {
        public List<ActivityWelfareConfig> data;
    }

    [System.Serializable]
    public class Activitycfg
    {
        public int id;
        public string name;
        /// <summary>
        /// Each entry has its own condition text and goods list, so one activity row can hold
        /// several condition and reward pairs.
        /// </summary>
        public List<ActiveReward> rewards;
    }

    public class ActivitycfgTbl : ScriptableObject
    {
        public List<Activitycfg> data;
    }

    [System.Serializable]
    public class Activitycomposecfg
    {
        public int id;
        public string des;
        /// <summary>
        /// What the compose takes and what it gives are separate lists of different element types.
        /// </summary>
        public List<ComposeGoodsType> costGoods;
        public List<ComposeGoodsPackage> composeGoods;
    }

    public class ActivitycomposecfgTbl : ScriptableObject
    {
        public List<Activitycomposecfg> data;
    }

    [System.Serializable]
    public class ArrayDescType
    {
        /// <summary>
        /// Four separate fields; Unity's serializer does not store a list of lists, so a nested
        /// shape has to be split like this or wrapped in a class.
        /// </summary>
        public List<DescType> descType1;
        public List<DescType> descType2;
        public List<DescType> descType3;
        public List<DescType> descType4;
    }

    [System.Serializable]
    public class AttrsData
    {
        public string fightName;
        /// <summary>
        /// A named value; WakanAttrs.add lists these.
        /// </summary>
        public int fightValue;
    }

    [System.Serializable]
    public class AttrsType
    {
        public string key;
        public int value;
    }

    [System.Serializable]
    public class AutoAtkSkillCfg
    {
        public int career;
        public string desc;
        /// <summary>
        /// One row per career, with its skills as a list of ints in asset order.
        /// </summary>
        public List<int> skills;
    }

    public class AutoAtkSkillCfgTbl : ScriptableObject
    {
        public List<AutoAtkSkillCfg> data;
    }

    [System.Serializable]
    public class AwardItem
    {
        /// <summary>
        /// A type and count pair; the world boss damage and panel rows list these for their awards.
        /// </summary>
        public int type;
        public int num;
    }

    [System.Serializable]
    public class AwardValue
    {
        public int value;
    }

    [System.Serializable]
    public class BilibiliPosConfig
    {
        public int chatType;
        public string contentColor;
        public string minPos;
        public int maxPos;
    }

    public class BilibiliPosConfigTbl : ScriptableObject
    {
        public List<BilibiliPosConfig> data;
    }

    public class BlessingConfigTbl : ScriptableObject
    {
        public List<BlessingData> data;
    }

    [System.Serializable]
    public class BlessingData
    {
        public int id;
        /// <summary>
        /// A single nested object, not a list; after a load it is an instance even if the asset
        /// stored nothing for it.
        /// </summary>
        public BlessingGoods goods;
        public int blessingCount;
        public int seekBlessingCd;
    }

    [System.Serializable]
    public class BlessingGoods
    {
        public int gid;
        /// <summary>
        /// A short, so counts above 32767 cannot be held here.
        /// </summary>
        public short number;
    }

    public class BossHomeDataTbl : ScriptableObject
    {
        /// <summary>
        /// Table names do not always match their row type: this one holds CfgBossHome rows,
        /// declared further down.
        /// </summary>
        public List<CfgBossHome> data;
    }

    [System.Serializable]
    public class BossSearchData
    {
        public int bossId;
        public int bossType;
        public int sceneId;
        public string bossName;
        public string bossLeve;
        public string bossDec;
        public string bossTime;
        public int bossValue;
        public List<int> bossItems;
    }

    public class BossSearchDataTbl : ScriptableObject
    {
        public List<BossSearchData> data;
    }

    [System.Serializable]
    public class BreakEggCostGoods
    {
        public int id;
        public int num;
    }

    public class BreakEggDataTbl : ScriptableObject
    {
        /// <summary>
        /// Holds CfgBreakEgg rows, declared further down.
        /// </summary>
        public List<CfgBreakEgg> data;
    }

    [System.Serializable]
    public class BreakEggValues
    {
        public string type;
        public int num;
    }

    public enum BuffAttr
    {
        None,
    }

    [System.Serializable]
    public class BuffCover
    {
    }

    [System.Serializable]
    public class Buffcfg
    {
        public int id;
        public string name;
        public string desc;
        public string icon;
        public string resId;
        public int dataType;
        /// <summary>
        /// isShow, benefit and the valid fields are ints, not bools, so callers compare them with
        /// numbers.
        /// </summary>
        public int isShow;
        public int benefit;
        public int validType;
        public int validValue;
    }

    public class BuffcfgTbl : ScriptableObject
    {
        public List<Buffcfg> data;
    }

    public class BuyDungeonPracticeDataTbl : ScriptableObject
    {
        public List<DungeonPracticeBuy> data;
    }

    [System.Serializable]
    public class BuyMountPracticePrice
    {
    }

    [System.Serializable]
    public class BuyMountSoulPracticePrice
    {
    }

    public class BuyStaDataTbl : ScriptableObject
    {
        public List<StaBuy> data;
    }

    [System.Serializable]
    public class BuyStaPrice
    {
        public int val;
    }

    [System.Serializable]
    public class CardConfig
    {
        public int id;
        public string name;
        public int rmb;
        public string privilegeDesc;
    }

    public class CardConfigTbl : ScriptableObject
    {
        public List<CardConfig> data;
    }

    [System.Serializable]
    public class Cellbuycfg
    {
        public int vipLv;
        public int buyNum;
        public List<CurTypeNum> buyGold;
    }

    public class CellbuycfgTbl : ScriptableObject
    {
        public List<Cellbuycfg> data;
    }

    [System.Serializable]
    public class CfgActivityActivityData
    {
        /// <summary>
        /// Row type of TimeActivityConfigTbl, whose name does not match it.
        /// </summary>
        public int id;
        public int type;
        public int subType;
        public string name;
        public string desc;
        public string timeDesc;
        public int way;
        public int isProcessBar;
        public string shopAddress;
        /// <summary>
        /// Ints in asset order; the row does not name the table they point into.
        /// </summary>
        public List<int> rewards;
    }

    [System.Serializable]
    public class CfgAuction
    {
        public int type;
        public int subType;
        /// <summary>
        /// Both numeric codes and display names are stored, so a row carries its own labels.
        /// </summary>
        public int typeNo;
        public string typeName;
        public string subTypeName;
    }

    [System.Serializable]
    public class CfgBossHome
    {
        public int id;
        public int scene;
        public int level;
        public string name;
        public string icon;
        public string desc;
        public string descCost;
        public string descReward;
        /// <summary>
        /// time, cost and enterTime take three shapes: a plain int, a type and number pair, and a
        /// start and stop pair.
        /// </summary>
        public int time;
        public BossHomeCost cost;
        public BossHomeEnterTime enterTime;
    }

    [System.Serializable]
    public class BossHomeCost
    {
        public int type;
        public int num;
    }

    [System.Serializable]
    public class BossHomeEnterTime
    {
        public int start;
        public int stop;
    }

    [System.Serializable]
    public class CfgBreakEgg
    {
        public int id;
        public string desc;
        /// <summary>
        /// A per-day count as configured; nothing here tracks use.
        /// </summary>
        public int dailyTimes;
        public List<BreakEggCostGoods> goods;
        public List<BreakEggValues> values;
    }

    [System.Serializable]
    public class CfgEquipSuitData
    {
        public int suitId;
        public int num;
        public string desr;
        public List<SuitSkillLv> skillLv;
        /// <summary>
        /// skillLv and skillEffect are separate lists; nothing here ties an entry of one to an
        /// entry of the other.
        /// </summary>
        public List<EffectValue> skillEffect;
    }

    public class CfgEquipSuitDataTbl : ScriptableObject
    {
        public List<CfgEquipSuitData> data;
    }

    [System.Serializable]
    public class CfgExhangePeopleBuy
    {
        public int id;
        public int fen;
        public List<ExhangePeopleBuyGoods> goods;
    }

    [System.Serializable]
    public class CfgFindBack
    {
    }

    [System.Serializable]
    public class CfgFindBackReward
    {
    }

    public class CfgGemstoneCellMosaicTbl : ScriptableObject
    {
        public List<GemstoneCellMosaicCfg> data;
    }

    [System.Serializable]
    public class CfgGrowGift
    {
        public int id;
        public string name;
        public string desc;
        public List<GrowGiftGoods> reward;
    }

    [System.Serializable]
    public class CfgLoadingHint
    {
        public int id;
        public string hint;
    }

    public class CfgLoadingHintTbl : ScriptableObject
    {
        public List<CfgLoadingHint> data;
    }

    [System.Serializable]
    public class CfgMedalUpgrade
    {
        /// <summary>
        /// id is a long while nextId is an int; comparing them widens nextId to long.
        /// </summary>
        public long id;
        public int nextId;
        public int upLv;
        public List<UpCurrency> upCurrency;
    }

    [System.Serializable]
    public class CfgMergeExp
    {
        public int id;
        public string desc;
        public string detail;
        public UiLocation address;
    }

    [System.Serializable]
    public class CfgMergeExpRate
    {
        public int min;
        public int max;
        /// <summary>
        /// One band per row, from min to max with its rate; the type leaves open whether the ends
        /// are inclusive.
        /// </summary>
        public int rate;
    }

    [System.Serializable]
    public class CfgNewShop
    {
        public int id;
        public string name;
        public string desc;
        public int isRecharge;
        public int isRefresh;
        public int payMaxTimes;
        public List<int> payPrice;
        public List<string> payRefreshCurrencys;
        public List<string> showCurrencys;
        public List<ShopShowTime> timeRefresh;
    }

    [System.Serializable]
    public class CfgNewShopGoods
    {
        public int shopGoodsId;
    }

    [System.Serializable]
    public class CfgPeopleBuy
    {
        public int id;
        /// <summary>
        /// price and oldPrice share one type, so both are read the same way.
        /// </summary>
        public PeopleBuyPrice price;
        public PeopleBuyPrice oldPrice;
        public List<PeopleBuyGoods> goods;
    }

    [System.Serializable]
    public class CfgRename
    {
    }

    [System.Serializable]
    public class CfgReplace
    {
        public int lv;
        public int maxNum;
        /// <summary>
        /// Replacing and extending each have a currency cost list and a goods cost list, four lists
        /// in all.
        /// </summary>
        public List<ReplaceCurrencyCost> replaceCurrencyCost;
        public List<ReplaceGoodsCost> replaceGoodsCost;
        public List<ReplaceCurrencyCost> extendCurrencyCost;
        public List<ReplaceGoodsCost> extendGoodsCost;
    }

    [System.Serializable]
    public class CfgSceneFunc
    {
        public int type;
        public string functionUI;
    }

    public class CfgSceneFuncTbl : ScriptableObject
    {
        public List<CfgSceneFunc> data;
    }

    [System.Serializable]
    public class CfgStoneSuit
    {
        public int suitId;
        public List<int> suitEquipList;
        public List<SuiltShowAttr> clientSuitProperty;
    }

    public class CfgStoneSuitTbl : ScriptableObject
    {
        public List<CfgStoneSuit> data;
    }

    [System.Serializable]
    public class CfgStrengthenExtend
    {
        public int equipLv;
        public int extendEquipLv;
        public int strengthenLv;
        /// <summary>
        /// ratio is stored as an int, with no scale given here.
        /// </summary>
        public int ratio;
        public List<StrengthenExtendGoodsCost> generalGoodsCost;
        public List<StrengthenExtendCurrencyCost> successCurrencyCost;
    }

    [System.Serializable]
    public class CfgTeamBossWave
    {
    }

    [System.Serializable]
    public class CfgWorldBossDamageAward
    {
        public int damVal;
        /// <summary>
        /// Each row pairs one damVal with its own award list.
        /// </summary>
        public List<AwardItem> damAward;
    }

    [System.Serializable]
    public class CfgWorldBossOpen
    {
        public List<int> openTime;
    }

    [System.Serializable]
    public class CfgWorldBossPanelInfo
    {
        public int lv;
        public string desc;
        public int startChance;
        public List<OpenEndTime> openTimes;
        public List<AwardItem> showAward;
    }

    [System.Serializable]
    public class Cfgadventure
    {
        /// <summary>
        /// bossId is a long here, unlike the int ids of most rows.
        /// </summary>
        public long bossId;
        public string bossResource;
        public List<CountValue> countBuy;
    }

    public class CfgadventureTbl : ScriptableObject
    {
        public List<Cfgadventure> data;
    }

    [System.Serializable]
    public class ChapterAwardTypeNum
    {
        public int type;
    }

    [System.Serializable]
    public class ChapterLayer
    {
    }

    [System.Serializable]
    public class ChonglouBuff
    {
        public int level;
        public List<CurTypeNum> price;
    }

    public class ChonglouBuffDataTbl : ScriptableObject
    {
        public List<ChonglouBuff> data;
    }

    [System.Serializable]
    public class ClashChallengeReward
    {
        /// <summary>
        /// min and max bound the row; win and lose give the rewards for each outcome.
        /// </summary>
        public int min;
        public int max;
        public List<ClashChallengeTypeNumIsBind> win;
        public List<ClashChallengeTypeNumIsBind> lose;
    }

    public class ClashChallengeRewardDataTbl : ScriptableObject
    {
        public List<ClashChallengeReward> data;
    }

    /// <summary>
    /// Condition types of a dungeon row's conds, read with an (int) cast.
    /// </summary>
    public enum CompleteListSave
    {
        /// <summary>
        /// An enum member needs a constant, so ConfigGroup.CONDITION_TYPE_LEVEL must be const;
        /// changing it changes LEVEL.
        /// </summary>
        LEVEL = ConfigGroup.CONDITION_TYPE_LEVEL,
    }

    [System.Serializable]
    public class CountValue
    {
        /// <summary>
        /// count is a string while value is an int; Cfgadventure and Wingcfgnew list these.
        /// </summary>
        public string count;
        public int value;
    }
}
