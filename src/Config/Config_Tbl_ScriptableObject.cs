/*
 * Declares the data types for the game's configuration tables. Each [Serializable] class is a row
 * or a nested record whose public fields Unity serializes by name, and each ScriptableObject
 * subclass wraps one whole table as a single List so it can be stored as an asset. None of these
 * types has methods. Data only moves from a loaded asset into these fields, where other code reads
 * it. Many rows reuse small records such as id, count and bind triples, either as one inline field
 * or as a List. Unity matches stored values to fields by name, so renaming a field without a
 * FormerlySerializedAs attribute leaves it empty in existing assets, while reordering fields has
 * no effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine; 

namespace Config{
    /// <summary>
    /// Holds a string key and an int amount. GuildCurrency, LivenessCurrency, Kv and Kv1 have this
    /// same two-field shape but are separate types, so a List of one cannot hold another, and
    /// moving data between them means copying field by field.
    /// </summary>
    [Serializable]
    public class GiftValue{
        public string currency;
        public int value;
    }
    [Serializable]
    public class Gnb{
        public int g;
        public int n;
        public int b;
        public int r;
    }
    [Serializable]
    public class GodEquipCurrency{
        public string type;
        public int num;
    }
    /// <summary>
    /// One row with cost lists, a property list and guide entries. When loaded from an asset, Unity
    /// gives empty lists rather than null for List fields stored empty, so loops need no null
    /// check. A row created in code with new starts with every List field null until it is
    /// assigned.
    /// </summary>
    [Serializable]
    public class GodEquipData{
        public int id;
        public string name;
        public int lv;
        public int career;
        public List<GodEquipRecast> recastCondition;
        public List<GodEquipCurrency> costCurrencys;
        public List<GodEquipGoods> costGoods;
        /// <summary>
        /// Stored as an int, not a bool, so the type itself accepts any value; the allowed values
        /// are set only by the table data and the code that reads it.
        /// </summary>
        public int isAllCost;
        public List<GodEquipPropertyList> properties;
        public int tips;
        public string desc;
        public string icoImage;
        public string image;
        public List<GodEquipGuideInfo> godEquipGuideInfo;
    }
    [Serializable]
    public class GodEquipGoods{
        public int goodsId;
        public int num;
    }
    [Serializable]
    public class GodEquipGuideInfo{
        public string panelPath;
        public string panelSubType;
        public string guideTitle;
        public string guideDes;
        public string iconName;
    }
    [Serializable]
    public class GodEquipPropertyList{
        public string propertyType;
        public int propertyValue;
    }
    [Serializable]
    public class GodEquipRecast{
        public int type;
        public int chater;
        public int starNum;
    }
    [Serializable]
    public class GoldList{
        public string name;
        public int value;
    }
    [Serializable]
    public class Goods{
        public int gid;
        public int number;
        public int bind;
    }
    [Serializable]
    public class GoodsBuff{
        public int id;
        /// <summary>
        /// Pairs one id with any number of BuffCover entries; nothing here stops adjust from being
        /// empty.
        /// </summary>
        public List<BuffCover> adjust;
    }
    [Serializable]
    public class GoodsList{
        public int goodsId;
        public int num;
    }
    [Serializable]
    public class GoodsPackage{
        public int type;
        public int isCareer;
        public List<PackageGoodsList> goodsList;
    }
    [Serializable]
    public class GoodsProperty{
        public string propertyName;
        public int num;
    }
    [Serializable]
    public class GoodsSkybox{
        public int type;
        public int valve;
    }
    /// <summary>
    /// Three ints per condition. JoinConds below has the same key and value fields plus a forClient
    /// string, but it calls the middle field opear where this type calls it operatorSymbol.
    /// </summary>
    [Serializable]
    public class GoodsUseCond{
        public int key;
        public int operatorSymbol;
        public int value;
    }
    /// <summary>
    /// The widest row in this file, with one public field per column of the goods table. Fields
    /// such as bind, sell, canDecompose and canCompose are plain ints, so this type sets no range
    /// on them. The List fields carry the use conditions, buffs, packages, properties and recipe
    /// ids for the same entry.
    /// </summary>
    [Serializable]
    public class Goodscfg{
        public int id;
        public string goodsName;
        public string icon;
        public string sceneResId;
        public string panelResId;
        public string intro;
        public int type;
        public int subtype;
        public int bind;
        public int sellPrice;
        public int sell;
        public int career;
        public int sex;
        public int level;
        public int color;
        public int expireTime;
        public int maxOverlap;
        public int suitId;
        public EquipAttr equipAttr;
        public int canDecompose;
        public int opearType;
        public List<GoodsUseCond> useCond;
        public int canCompose;
        public int canStrengthen;
        public string otherValue;
        public List<GoodsBuff> otherBuffer;
        public List<GoodsPackage> otherPackage;
        public List<GoodsProperty> otherProperty;
        public int exp;
        public int score;
        public string typeDes;
        public string name;
        /// <summary>
        /// Bare int ids in asset order; nothing here checks that they are unique or that they match
        /// any row.
        /// </summary>
        public List<int> composeRecipeId;
        public int canEvolution;
        public int evolutionRecipe;
        public int cd;
        public int isShowLv;
    }
    /// <summary>
    /// Wraps the whole goods table as one asset. A List keeps asset order and allows repeated ids,
    /// so finding a row by id means scanning data or building a dictionary from it once after load.
    /// The same holds for every Tbl wrapper in this file.
    /// </summary>
    public class GoodscfgTbl : ScriptableObject{
		public List<Goodscfg> data;
	}
    [Serializable]
    public class Goodsz{
        public int id;
        public int total;
        public int bind;
    }
    [Serializable]
    public class GradualeCostCurrency{
        public string type;
        public int value;
    }
    [Serializable]
    public class GradualeGoodsPackage{
        public int type;
        public List<GradualePackageGoodsList> goodsList;
    }
    [Serializable]
    public class GradualeGoodsType{
        public int cfgId;
        public int num;
    }
    [Serializable]
    public class GradualePackageGoodsList{
        public int id;
        public int num;
        public int bind;
        /// <summary>
        /// Each entry carries its own int chance, and this type sets no total that the chances in
        /// one goodsList must reach.
        /// </summary>
        public int chance;
    }
    [Serializable]
    public class Gradualecfg{
        public int id;
        public int output;
        /// <summary>
        /// A single nested record rather than a list. Unity stores it inline in the row and always
        /// deserializes an instance, never null, so a row read from an asset has exactly one
        /// currency cost. When nothing is set, that cost is a null or empty type and a value of 0.
        /// </summary>
        public GradualeCostCurrency costCurrency;
        public List<GradualeGoodsType> costGoods;
        public ArrayDescType costGoodsDesc;
    }
    public class GradualecfgTbl : ScriptableObject{
		public List<Gradualecfg> data;
	}
    public class GrowGiftDataTbl : ScriptableObject{
		public List<CfgGrowGift> data;
	}
    [Serializable]
    public class GrowGiftGoods{
        public int type;
        public int num;
        public int isBind;
    }
    public class GuideInfoTbl : ScriptableObject{
		public List<NewbieGuide> data;
	}
    [Serializable]
    public class GuideLoc{
        public int x;
        public int y;
    }
    [Serializable]
    public class GuildAreaInfo{
        public int id;
        public int sceneId;
        public int reqGuildLv;
        /// <summary>
        /// Both award lists use GuildManorItemIdNumIsBind. It has the same itemId, num and isBind
        /// fields as GuildDungeonRewardItem, but it is a distinct type, so the lists cannot be
        /// exchanged.
        /// </summary>
        public List<GuildManorItemIdNumIsBind> awardCommon;
        public List<GuildManorItemIdNumIsBind> awardMaster;
        public int boss;
        public int attBoss;
        public int defBoss;
        public int maintenanceCost;
    }
    public class GuildAreaInfoTbl : ScriptableObject{
		public List<GuildAreaInfo> data;
	}
    [Serializable]
    public class GuildCurrency{
        public string currency;
        public int value;
    }
    [Serializable]
    public class GuildDonate{
        public int id;
        public string name;
        public List<DonateCurrency> donateCurrency;
        /// <summary>
        /// Donated goods use DonateGoods2 while the reward lists use DonateGoods. Because the
        /// element types differ, entries cannot be moved between these lists without conversion.
        /// </summary>
        public List<DonateGoods2> donateGoods;
        public List<DonateCurrency> personRewardCurrency;
        public List<DonateGoods> personRewardGoods;
        public List<GuildCurrency> guildRewardCurrency;
        public List<DonateGoods> guildRewardGoods;
    }
    public class GuildDonateTbl : ScriptableObject{
		public List<GuildDonate> data;
	}
    [Serializable]
    public class GuildDungeon{
        public int id;
        public int scene;
        public int boss;
        public int baseReward;
        public int minRankDamage;
        public int extraReward;
        public List<GuildDungeonRewardItem> finishRewards;
        public string bossName;
        public string bossStr;
        public int times;
    }
    public class GuildDungeonDataTbl : ScriptableObject{
		public List<GuildDungeon> data;
	}
    [Serializable]
    public class GuildDungeonRewardItem{
        public int itemId;
        public int num;
        public int isBind;
    }
    [Serializable]
    public class GuildKv{
        public string key;
        public int value;
    }
    [Serializable]
    public class GuildLog{
        public int id;
        public string logType;
        public string logContent;
    }
    public class GuildLogConfigTbl : ScriptableObject{
		public List<GuildLog> data;
	}
    [Serializable]
    public class GuildManorItemIdNumIsBind{
        public int itemId;
        public int num;
        public int isBind;
    }
    public class GuildShopDataTbl : ScriptableObject{
		public List<GuildShopItem> data;
	}
    [Serializable]
    public class GuildShopGoods{
        public int id;
        public int num;
        public int isBind;
    }
    [Serializable]
    public class GuildShopItem{
        public int id;
        public int level;
        public int donate;
        /// <summary>
        /// Exactly one GuildShopGoods per row, stored inline. Unity always supplies an instance on
        /// load, so an empty slot reads as id 0, num 0 and isBind 0.
        /// </summary>
        public GuildShopGoods item;
        public int serial;
    }
    public class GuildUpgradeInfoTbl : ScriptableObject{
		public List<GuildUplv> data;
	}
    [Serializable]
    public class GuildUplv{
        public int level;
        /// <summary>
        /// Costs and conditions both use GuildKv string-key pairs, so the kind of each cost or
        /// condition is named by a string in the data, not by any type here.
        /// </summary>
        public List<GuildKv> upvlCost;
        public List<GuildKv> upvlCond;
        public int numLimit;
        public int donateCount;
        public List<PlayerFightKv> attributes;
        public int dailyTaskCount;
        /// <summary>
        /// Free text strings in asset order; the count is not tied to level or to any other field.
        /// </summary>
        public List<string> upvlBenefit;
    }
    [Serializable]
    public class Increment{
        public int step;
        public int max;
    }
    [Serializable]
    public class InviteCondition{
        public string conditionType;
        public int param1;
        public int param2;
        public int num;
    }
    [Serializable]
    public class ItemReward{
        public int gid;
        public int number;
        public int bind;
    }
    /// <summary>
    /// The operator value sits in opear here, unlike operatorSymbol in GoodsUseCond, so code shared
    /// by both types must read each one under its own field name.
    /// </summary>
    [Serializable]
    public class JoinConds{
        public int key;
        public int opear;
        public int value;
        public string forClient;
    }
    [Serializable]
    public class KillBossActivityCfg{
        public int id;
        public int version;
        public int type;
        public int openDays;
        public string target;
        public int conds;
        /// <summary>
        /// startTime is an OpenTime record while endTime and closeTime are plain ints. Comparing
        /// start with end therefore needs a conversion, and this type does not provide one.
        /// </summary>
        public OpenTime startTime;
        public int endTime;
        public int closeTime;
        public List<KillBossReward> reward;
        public int tips;
        public int tipsTimes;
        public int tipsInterval;
        public string name;
        public string activityDesc;
        public string targetDesc;
        public string timeDesc;
    }
    public class KillBossActivityCfgTbl : ScriptableObject{
		public List<KillBossActivityCfg> data;
	}
    [Serializable]
    public class KillBossReward{
        public int type;
        public int num;
        public int isBind;
    }
    [Serializable]
    public class KillSepcialBossActivityCfg{
        public int id;
        public int openDays;
        /// <summary>
        /// Unlike KillBossActivityCfg, all three times here share the SpecialBossTime type, and
        /// refreshTime is a separate int list of any length.
        /// </summary>
        public SpecialBossTime startTime;
        public SpecialBossTime endTime;
        public SpecialBossTime closeTime;
        public int tips;
        public int tipsTime;
        public List<int> refreshTime;
        public List<SpecialBoss> specialBoss;
        public string name;
        public string activityDesc;
        public string timeDesc;
    }
    [Serializable]
    public class KillSepcialBossRewardCfg{
        public int id;
        public string rank;
        public List<SpecialBossReward> reward;
        public string desc;
    }
    public class KillSpecialBossActivityCfgTbl : ScriptableObject{
		public List<KillSepcialBossActivityCfg> data;
	}
    public class KillSpecialBossRewardCfgTbl : ScriptableObject{
		public List<KillSepcialBossRewardCfg> data;
	}
    [Serializable]
    public class Kv{
        public string key;
        public int value;
    }
    /// <summary>
    /// Identical in shape to Kv, but it is its own type, so a Kv1 cannot be placed where a Kv is
    /// expected.
    /// </summary>
    [Serializable]
    public class Kv1{
        public string key;
        public int value;
    }
    [Serializable]
    public class LevelNeed{
        public int baseLv;
        public int topLv;
    }
    [Serializable]
    public class LivenessConf{
        public string conds;
        public int value;
    }
    public class LivenessConfigTbl : ScriptableObject{
		public List<LivenessData> data;
	}
    [Serializable]
    public class LivenessCurrency{
        public string currency;
        public int value;
    }
    [Serializable]
    public class LivenessData{
        public int id;
        public string name;
        public string desc;
        public FunctionType function;
        public LivenessConf liveness;
        public string iconName;
        public UiFun specialUi;
        public int lv;
        public string decStr;
        public List<RewardCurrency> rewardCurrency;
        public List<RewardGoods> rewardGoods;
        public int no;
    }
    [Serializable]
    public class LivenessRewardData{
        public int liveness;
        public List<RewardCurrency> rewardCurrency;
        public List<RewardGoods> rewardGoods;
    }
    [Serializable]
    public class LocalResourceCfg{
        public int id;
        public string name;
        public string res1;
        public string res2;
        public string res3;
    }
    public class LocalResourceCfgTbl : ScriptableObject{
		public List<LocalResourceCfg> data;
	}
    public class LoginRewardConfigTbl : ScriptableObject{
		public List<LoginRewardData> data;
	}
    [Serializable]
    public class LoginRewardData{
        public int id;
        public string name;
        public string desc;
        public SpreeConf spree;
        public List<RewardCurrency> rewardCurrency;
        public List<RewardGoods> rewardGoods;
        public string resource;
    }
    [Serializable]
    public class LuckyBaseConfig{
        public int type;
        public string desType;
        public string boxName;
        public int isShow;
        /// <summary>
        /// Three lists of the same ShowItem type sit side by side. The reader chooses which one
        /// applies, and each list may be empty independently.
        /// </summary>
        public List<ShowItem> showItemWarrior;
        public List<ShowItem> showItemMagic;
        public List<ShowItem> showItemTaoist;

    }
    public class LuckyBaseConfigTplTbl : ScriptableObject{
		public List<LuckyBaseConfig> data;
	}
    [Serializable]
    public class LuckyConfig{
        public int id;
        public int type;
        public int times;
        public List<CurrencyNum> cost;
        /// <summary>
        /// rbase and bide both hold LuckyLvBase pairs of lv and num, so one loop can read either
        /// list.
        /// </summary>
        public List<LuckyLvBase> rbase;
        public List<LuckyLvBase> bide;
        public int extraAwardTimes;
        /// <summary>
        /// Three independent ints; nothing here keeps minLv at or below maxLv, and a row with minLv
        /// above maxLv still loads without error.
        /// </summary>
        public int minLv;
        public int maxLv;
        public int vipLv;
    }
    public class LuckyConfigTbl : ScriptableObject{
		public List<LuckyConfig> data;
	}
    [Serializable]
    public class LuckyExchange{
        public int id;
        /// <summary>
        /// A single inline LuckyExchangeTypeNum. Unity always deserializes an instance, so a row
        /// with no item set reads as type 0 and num 0, not null.
        /// </summary>
        public LuckyExchangeTypeNum item;
        public int points;
        /// <summary>
        /// This type uses the names lvMin and lvMax, while LuckyItem and LuckyConfig use minLv and
        /// maxLv, so no single field name reads the range from all three.
        /// </summary>
        public int lvMin;
        public int lvMax;
    }
    [Serializable]
    public class LuckyExchangeTypeNum{
        public int type;
        public int num;
    }

    [Serializable]
    public class LuckyExtra{
        public int id;
        public List<LuckyExtraItem> wItem;
        public List<LuckyExtraItem> tItem;
        public List<LuckyExtraItem> mItem;
    }
    [Serializable]
    public class LuckyExtraItem{
        /// <summary>
        /// Both fields are plain ints; this type fixes no total or range for rate across one list.
        /// </summary>
        public int index;
        public int rate;
    }

    [Serializable]
    public class LuckyItem{
        public int id;
        public LuckyTypeNum item;
        public int isInform;
        public int isShow;
        /// <summary>
        /// maxLv is declared before minLv. Unity matches serialized fields by name, so this order
        /// has no effect on stored data.
        /// </summary>
        public int maxLv;
        public int minLv;
    }

    public class LuckyItemTbl : ScriptableObject{
		public List<LuckyItem> data;
	}
    [Serializable]
    public class LuckyLvBase{
        public int lv;
        public int num;
    }
    [Serializable]
    public class LuckyTypeNum{
        public int type;
        public int num;
    }
    [Serializable]
    public class Lvextendcellcfg{
        /// <summary>
        /// Each row pairs one player level with one cell count. The list is kept in asset order and
        /// is neither sorted nor deduplicated by playerLv.
        /// </summary>
        public int playerLv;
        public int extendCells;
    }
    public class LvextendcellcfgTbl : ScriptableObject{
		public List<Lvextendcellcfg> data;
	}
    public class MainLineDungeonAwardTbl : ScriptableObject{
		public List<DungeonMainLineAward> data;
	}
    [Serializable]
    public class MallDescInfo{
        public int mallType;
        public string text;
    }
    public class MallDescTbl : ScriptableObject{
		public List<MallDescInfo> data;
	}
    [Serializable]
    public class MapLuData{
        public int posx;
        public int posy;
        public string sprName;
    }
    /// <summary>
    /// 地图和mask相关数据
    /// </summary>
    public class MapMaskInfoTpl : ScriptableObject{
		/// <summary>
		/// The rows sit in tpls, not in the data field used by every other wrapper in this file, so
		/// code reading this asset must use that field name.
		/// </summary>
		public List<MapMaskBase> tpls;
	}
    [Serializable]
    public class MapMaskBase {
        /// <summary>
        /// 配置id
        /// </summary>
        public int id;
        /// <summary>
        /// 配置名字
        /// </summary>
        public string name;
        /// <summary>
        /// mask文件名
        /// 算法:string.format("{0}_{1}.bytes",mapid, maskid)
        /// </summary>
        public int maskID;
        /// <summary>
        /// The camera bounds are floats while every size below is an int, and nothing in this class
        /// links them to width, height or the byte arrays.
        /// </summary>
        public float minCameraY;
        public float maxCameraX;
        /// <summary>
        /// These image counts sit apart from the row and column pair further down. They are
        /// separate fields, and this class does not keep the two pairs equal.
        /// </summary>
        public int imgRowNum;
        /// <summary>
        /// 列数
        /// </summary>
        public int imgColumnNum;
        /// <summary>
        /// mask宽度
        /// </summary>
        public int width;
        /// <summary>
        /// mask高度
        /// </summary>
        public int height;
        /// <summary>
        /// mask小图宽度
        /// </summary>
        public int smallWidth;
        /// <summary>
        /// mask小图高度
        /// </summary>
        public int smallHeight;
        /// <summary>
        /// 行数
        /// </summary>
        public int row;
        /// <summary>
        /// 列数
        /// </summary>
        public int column;
        /// <summary>
        /// mask数组
        /// </summary>
        public byte[] mask;
        /// <summary>
        /// 遮罩数组
        /// </summary>
        public byte[] cover;
        /// <summary>
        /// 边线数组
        /// </summary>
        public byte[] edge;
        /// <summary>
        /// 安全区数据
        /// </summary>
        public byte[] safept;
        /// <summary>
        /// 安全区数据
        /// </summary>
        public Vector2[] safeMask;
        /// <summary>
        /// 安全区域特效点
        /// </summary>
        public Vector2[] safeEffectPosArr;
    }
    /// <summary>
    /// Shares the grid-size fields of MapMaskBase but has none of its byte or Vector2 arrays. The
    /// mask field here is maskId, while MapMaskBase spells it maskID, so code copying between the
    /// two must map that name by hand.
    /// </summary>
    [Serializable]
    public class MapResourceInfo{
        public int maskId;
        public int cellSize;
        public int resId;
        public int height;
        public int width;
        /// <summary>
        /// 行数
        /// </summary>
        public int imgRowNum;
        /// <summary>
        /// 列数
        /// </summary>
        public int imgColumnNum;
        /// <summary>
        /// mask小图宽度
        /// </summary>
        public int smallWidth;
        /// <summary>
        /// mask小图高度
        /// </summary>
        public int smallHeight;
    }

    public class MapResourceInfoTbl : ScriptableObject{
		public List<MapResourceInfo> data;
	}
    [Serializable]
    public class MaterialType{
        public int goodsId;
        public int num;
        public int bind;
    }
    public class MedalUpgradeTbl : ScriptableObject{
		public List<CfgMedalUpgrade> data;
	}
    public class MergeExpDataTbl : ScriptableObject{
		public List<CfgMergeExp> data;
	}
    public class MergeExpRateDataTbl : ScriptableObject{
		public List<CfgMergeExpRate> data;
	}
    [Serializable]
    public class Meridianscfg{
        public int cfgId;
        public string name;
        public int level;
        public UpCostType upCost;
        public int nextCfgId;
        public List<AttrsType> attrs;
        public string showAttrs;
    }
    public class MeridianscfgTbl : ScriptableObject{
		public List<Meridianscfg> data;
	}
    /// <summary>
    /// min and max are not checked against each other; a row with min 10 and max 5 loads as given.
    /// </summary>
    [Serializable]
    public class MinMax{
        public int min;
        public int max;
    }
    [Serializable]
    public class MonData{
        public int monId;
        public string name;
        public string headIcon;
        public int lv;
        public int type;
        public string resourcesId;
        public int bodyHeight;
    }
    public class MonDataTbl : ScriptableObject{
		public List<MonData> data;
	}
    [Serializable]
    public class MoneyType{
        public string type;
        public int value;
    }
    [Serializable]
    public class MosaicCost{
        public string type;
        public int value;
    }
    [Serializable]
    public class MountActivityCfg{
        public int id;
        public int version;
        public int type;
        public int openDays;
        public string target;
        public int conds;
        public OpenTime startTime;
        public int endTime;
        public int closeTime;
        public List<TypeNumIsbind> reward;
        public int tips;
        public int tipsTimes;
        public int tipsInterval;
        public string name;
        public string activityDesc;
        public string targetDesc;
        public string timeDesc;
    }
    public class MountActivityCfgTbl : ScriptableObject{
		public List<MountActivityCfg> data;
	}
    [Serializable]
    public class MountActivityTarget{
        public int id;
        public int star;
        public int point;
    }
    [Serializable]
    public class MountConditionType{
        public int mountId;
        public int star;
        public int point;
    }
    [Serializable]
    public class MountEquipExtraAttrs{
        public int id;
        public int mountId;
        public string condition;
        public ExtraAttrAddPercent attrs;
    }
    public class MountEquipExtraAttrsDataTbl : ScriptableObject{
		public List<MountEquipExtraAttrs> data;
	}
    [Serializable]
    public class MountPracticeBuy{
        public int id;
        public int point;
        public List<BuyMountPracticePrice> price;
    }
    [Serializable]
    public class MountSkillGoodsList{
        public int goodsId;
        public int num;
    }
    [Serializable]
    public class MountSkillShowData{
        public int typeCareer;
        public string dec;
        public int typeMin;
        public int typeMax;
    }
    [Serializable]
    public class MountSkillType{
        public string skillId;
        public int stage;
        public int lv;
    }
    [Serializable]
    public class MountSoulPracticeBuy{
        public int id;
        public int point;
        public List<BuyMountSoulPracticePrice> price;
    }
    [Serializable]
    public class MountTimesType{
        public string desc;
        public int times;
    }
    [Serializable]
    public class Mountcfg{
        public int id;
        public string name;
        public int career;
        public int nextId;
        public int lv;
        public List<StarPointLv> reqPlayerLv;
        public int starsPerId;
        public int pointsPerStar;
        public List<PropertyList> argAttr1;
        public List<PropertyList> argAttr2;
        public int arg1;
        public int arg2;
        public int arg3;
        public int progress;
        /// <summary>
        /// An int list here, but a single int under the same name in Mountcfgnew. Copying a value
        /// from Mountcfg into Mountcfgnew means choosing one element, for example index 0 of a list
        /// holding 5 and 10 gives 5.
        /// </summary>
        public List<int> bindGoldPerTime;
        public int bindGoldProgress;
        public List<int> goldPerTime;
        public int goldProgress;
        /// <summary>
        /// upCond and upCondIncrease both use GoodsList (goodsId and num), so one loop can read
        /// either, and the two lists may differ in length.
        /// </summary>
        public List<GoodsList> upCond;
        public int bindGoldIncrease;
        public int goldIncrease;
        public List<GoodsList> upCondIncrease;
        public string panelResourceId;
        public string sceneResourceId;
        public string paintResourceId;
        public string levelResourceId;
        public int practiceTimes;
        public string mountShowIco;
    }
    public class MountcfgTbl : ScriptableObject{
		public List<Mountcfg> data;
	}
    [Serializable]
    public class Mountcfgnew{
        public int id;
        public string name;
        public int career;
        public int nextId;
        public List<StarPointLv> reqPlayerLv;
        public int starsPerId;
        public int pointsPerStar;
        public List<PropertyList> argAttr1;
        public List<PropertyList> argAttr2;
        public int arg1;
        public int arg2;
        public int arg3;
        public int progress;
        /// <summary>
        /// A single int, where Mountcfg holds a list under the same name. Mountcfgnew also has no
        /// lv, increase, upCondIncrease, practiceTimes or mountShowIco fields, so those values
        /// cannot be carried over.
        /// </summary>
        public int bindGoldPerTime;
        public int bindGoldProgress;
        public int goldPerTime;
        public int goldProgress;
        public List<GoodsList> upCond;
        public string panelResourceId;
        public string sceneResourceId;
        public string paintResourceId;
        public string levelResourceId;
    }
    public class MountcfgnewTbl : ScriptableObject{
		public List<Mountcfgnew> data;
	}
    [Serializable]
    public class Mountsoulcfg{
        public int id;
        public string name;
        public int career;
        public int lv;
        public int openLv;
        public List<SoulLvPlayerLv> reqPlayerLv;
        public int maxLevel;
        public List<PropertyList> attrs;
        public int arg1;
        public int arg2;
        public int progress;
        /// <summary>
        /// Like Mountcfg, this row keeps per-time costs as int lists, so a row may hold any number
        /// of steps, including none.
        /// </summary>
        public List<int> bindGoldPerTime;
        public int bindGoldProgress;
        public List<int> goldPerTime;
        public int goldProgress;
        public List<GoodsList> upCond;
        public int practiceTimes;
        public string panelResourceId;
    }
    public class MountsoulcfgTbl : ScriptableObject{
		public List<Mountsoulcfg> data;
	}
    public class MyPowerFDataTbl : ScriptableObject{
		public List<PowerFData> data;
	}
    [Serializable]
    public class Name{
        /// <summary>
        /// sex is an int and the two name parts are separate strings; joining them into a full name
        /// is left to the reader.
        /// </summary>
        public int sex;
        public string firstName;
        public string lastName;
    }
    public class NamesDataTbl : ScriptableObject{
		public List<Name> data;
	}
    [Serializable]
    public class NeedCurrency{
        public string currencyType;
        public int number;
    }
    [Serializable]
    public class NewRechargeConsumeActivityConfig{
        public int id;
        public string name;
        public int type;
        public string desc;
        public string actDesc;
        /// <summary>
        /// Open, close and disappear times all use OpenCloseCondition (type, day, second), declared
        /// at the end of this file, so one routine can read all three.
        /// </summary>
        public OpenCloseCondition openCondition;
        public OpenCloseCondition closeCondition;
        public OpenCloseCondition disappearTime;
        /// <summary>
        /// Reward ids only, in asset order; no count or bind flag is carried with them.
        /// </summary>
        public List<int> rewards;
        public string timeDes;
        public string scenceResourceId;
        public string panelResourceId;
        public string resourceName;
    }
    public class NewRechargeConsumeActivityConfigTbl : ScriptableObject{
		public List<NewRechargeConsumeActivityConfig> data;
	}
    [Serializable]
    public class NewShopGoods{
        public int goodsId;
        public int number;
        public int bind;
    }
    [Serializable]
    public class NewbieGuide{
        public string guideName;
        /// <summary>
        /// pos and size both use GuideLoc, so each is just an integer x and y pair. Nothing here
        /// prevents a negative size.
        /// </summary>
        public GuideLoc pos;
        public GuideLoc size;
        public string dec;
        public int guideType;
        public string nextGuideName;
        public List<ExtraType> extra;
    }
    public class NpcFunTbl : ScriptableObject{
		public List<NpcFunTemplate> data;
	}
    [Serializable]
    public class NpcFunTemplate{
        public int npcFunId;
        public string npcDec;
        public string npcRes;
    }
    [Serializable]
    public class NpcFunction{
        public string dec;
        public int functionId;
        public int extra;
    }
    [Serializable]
    public class NpcPosition{
        public int npcDocId;
        public Position pos;
    }
    public class NpcShopTbl : ScriptableObject{
		public List<NpcShopTemplate> data;
	}
    [Serializable]
    public class NpcShopTemplate{
        public int shopId;
        public int shopItemId;
        public SaleGood buyGood;
        public SaleCurrency saleCurrency;
        public SaleGood saleGoods;
        public string shopName;
    }
    public class NpcTbl : ScriptableObject{
		public List<NpcTemplate> data;
	}
    [Serializable]
    public class NpcTemplate{
        public int npcDocId;
        public string npcName;
        public string npcRes;
        /// <summary>
        /// Each NPC row owns a list of NpcFunction records, and each record pairs a functionId with
        /// an extra int and a dec string.
        /// </summary>
        public List<NpcFunction> npcFunction;
        public string decription;
        public int direction;
    }
    [Serializable]
    public class NpcTransferData{
        public int transferId;
        public string name;
        public int npcId;
        public int itemId;
    }
    public class NpcTransferTbl : ScriptableObject{
		public List<NpcTransferData> data;
	}
    [Serializable]
    public class OnlineAwardCfg{
        public int id;
        /// <summary>
        /// time and index are plain ints; this type fixes no unit, range or uniqueness for either.
        /// </summary>
        public int time;
        public int index;
        public List<OnlineReward> reward;
        public string resource;
    }
    public class OnlineAwardCfgTbl : ScriptableObject{
		public List<OnlineAwardCfg> data;
	}
    [Serializable]
    public class OnlineReward{
        /// <summary>
        /// Same id, count and bind shape as Goods, ItemReward and NewShopGoods, but with different
        /// field names (goodsid in lower case here, gid and goodsId elsewhere), so each type needs
        /// its own mapping.
        /// </summary>
        public int goodsid;
        public int number;
        public int bind;
    }
    [Serializable]
    public class OpeartionType{
        /// <summary>
        /// opear is a string, so the operation kind is named in the data. upConds and upCosts are
        /// separate lists whose lengths this type does not tie together.
        /// </summary>
        public string opear;
        public List<UpCondsType> upConds;
        public List<UpCostsType> upCosts;
    }
    /// <summary>
    /// Three ints with no defaults of their own; a field missing from the asset reads as 0, so a
    /// condition with nothing set has type 0, day 0 and second 0.
    /// </summary>
    [Serializable]
    public class OpenCloseCondition{
        public int type;
        public int day;
        public int second;
    }
}
