/*
 * Collects in one internal class the fixed integer and string codes for fight stats, currencies,
 * item kinds and subkinds, scene kinds, skill effects and errors, UI module ids, shops, tasks,
 * rewards, activities and auction filters. Nothing here runs and nothing holds state. Every member
 * is a public const, so each place that names one gets its literal value built in when the
 * assembly compiles, and there is no call order to respect. A value has meaning only inside its
 * own name-prefix group, because the same number or string often recurs in another group with
 * another sense. Several groups line up with each other by position or by a fixed offset, so
 * renumbering one member can break that pairing.
 */
namespace Config
{
	/// <summary>
	/// Declares only constants, with no fields, properties or methods, so members are read through
	/// the type name, as in ConfigGroup.GOODS_TYPE_EQUIP, and an instance would carry nothing. The
	/// class is internal, so these names are visible to code in the same assembly, and a changed
	/// value reaches its readers at the next build of that assembly rather than at run time.
	/// </summary>
	internal  class ConfigGroup
	{
		/// <summary>
		/// The eleven wing attribute keys are a subset of the player fight keys further down. Each
		/// string from "min_magic_attack" through "crit_ratio" has an identical PLAYER_FIGHT_ twin,
		/// so WING_EXTRA_ATTR_HIT == PLAYER_FIGHT_HIT is true, and a key read from wing data
		/// matches the fight key of the same name.
		/// </summary>
		public const string WING_EXTRA_ATTR_MIN_MAGIC_ATTACK = "min_magic_attack";//对应XML里配置的类型
		public const string WING_EXTRA_ATTR_MAX_MAGIC_ATTACK = "max_magic_attack";
		public const string WING_EXTRA_ATTR_MIN_DEF = "min_def";
		public const string WING_EXTRA_ATTR_MAX_DEF = "max_def";
		public const string WING_EXTRA_ATTR_MIN_MAGIC_DEF = "min_magic_def";
		public const string WING_EXTRA_ATTR_MAX_MAGIC_DEF = "max_magic_def";
		public const string WING_EXTRA_ATTR_HP_LIM = "hp_lim";
		public const string WING_EXTRA_ATTR_MP_LIM = "mp_lim";
		public const string WING_EXTRA_ATTR_HIT = "hit";
		public const string WING_EXTRA_ATTR_DODGE = "dodge";
		public const string WING_EXTRA_ATTR_CRIT_RATIO = "crit_ratio";
		/// <summary>
		/// Player fight stat keys are lower-case strings, and C# string equality is ordinal and
		/// case-sensitive, so "HP" would not match PLAYER_FIGHT_HP. Most keys come in min/max pairs
		/// (attack, magic attack, taoist attack, defence, magic defence) or value/limit pairs such
		/// as "hp" and "hp_lim". The key "curse_value" is the same string as
		/// PLAYER_CURRENCY_CURSE_VALUE, so one string names both a fight stat and a currency.
		/// </summary>
		public const string PLAYER_FIGHT_HP = "hp";
		public const string PLAYER_FIGHT_HP_LIM = "hp_lim";
		public const string PLAYER_FIGHT_MP = "mp";
		public const string PLAYER_FIGHT_MP_LIM = "mp_lim";
		public const string PLAYER_FIGHT_MIN_ATTACK = "min_attack";
		public const string PLAYER_FIGHT_MAX_ATTACK = "max_attack";
		public const string PLAYER_FIGHT_CURSE_VALUE = "curse_value";
		public const string PLAYER_FIGHT_LUCKLY_VALUE = "luckly_value";
		public const string PLAYER_FIGHT_HP_SPEED = "hp_speed";
		public const string PLAYER_FIGHT_MP_SPEED = "mp_speed";
		public const string PLAYER_FIGHT_MAX_MAGIC_ATTACK = "max_magic_attack";
		public const string PLAYER_FIGHT_MIN_MAGIC_ATTACK = "min_magic_attack";
		public const string PLAYER_FIGHT_MAX_TAOIST_ATTACK = "max_taoist_attack";
		public const string PLAYER_FIGHT_MIN_TAOIST_ATTACK = "min_taoist_attack";
		public const string PLAYER_FIGHT_SACRED_DAMAGE = "sacred_damage";
		public const string PLAYER_FIGHT_MITIGATE_DAMAGE = "mitigate_damage";
		public const string PLAYER_FIGHT_MAX_DEF = "max_def";
		public const string PLAYER_FIGHT_MIN_DEF = "min_def";
		public const string PLAYER_FIGHT_MAX_MAGIC_DEF = "max_magic_def";
		public const string PLAYER_FIGHT_MIN_MAGIC_DEF = "min_magic_def";
		public const string PLAYER_FIGHT_CRIT_RATIO = "crit_ratio";
		public const string PLAYER_FIGHT_CRIT_RESIST = "crit_resist";
		public const string PLAYER_FIGHT_HIT = "hit";
		public const string PLAYER_FIGHT_DODGE = "dodge";
		public const string PLAYER_FIGHT_ATT_SPEED = "att_speed";
		
        /// <summary>
        /// Scene object kinds are numbered 1 to 9 with no gaps and no 0, so 0 is not among the
        /// kinds declared here, and the next free number in the run is 10.
        /// </summary>
        public const int SCENE_OBJ_SP = 1;
        public const int SCENE_OBJ_SM = 2;
        public const int SCENE_OBJ_PET = 3;
        public const int SCENE_OBJ_NPC = 4;
        public const int SCENE_OBJ_GOODS = 5;
        public const int SCENE_OBJ_EFFECT = 6;
        public const int SCENE_OBJ_FLAG = 7;
		public const int SCENE_OBJ_TILE = 8;
		public const int SCENE_OBJ_CHEST_BOX = 9;

		

        /// <summary>
        /// Sex and career both keep 0 for "unlimited", so a requirement that holds 0 is the
        /// no-restriction case rather than a real sex or career.
        /// </summary>
        public const int SEX_UNLIMITED = 0;
        public const int SEX_MAN = 1;
        public const int SEX_WOMAN = 2;

		public const int CAREER_UNLIMITED = 0;
        /// <summary>
        /// Careers step by hundreds: warrior 100, mage 200, taoist 300, monster 900. The values 100
        /// and 200 reappear as OUTPUT_TYPE_PHYSICS_ATTACK and OUTPUT_TYPE_MAGIC_ATTACK, so a bare
        /// 100 cannot show on its own which of the two groups it came from.
        /// </summary>
        public const int CAREER_WARRIOR = 100;
		public const int CAREER_MAGE = 200;
		public const int CAREER_TAOIST = 300;
		public const int CAREER_MONSTER = 900;
		

		/// <summary>
		/// The five SPECIAL_PLAYER_CURRENCY_ strings match the PLAYER_CURRENCY_ strings for coin,
		/// bind_coin, gold, bind_gold and exp character for character, so a key compared against
		/// either constant gives the same result.
		/// </summary>
		public const string SPECIAL_PLAYER_CURRENCY_COIN = "coin";
		public const string SPECIAL_PLAYER_CURRENCY_BIND_COIN = "bind_coin";
		public const string SPECIAL_PLAYER_CURRENCY_GOLD = "gold";
		public const string SPECIAL_PLAYER_CURRENCY_BIND_GOLD = "bind_gold";
		public const string SPECIAL_PLAYER_CURRENCY_EXP = "exp";
		/// <summary>
		/// The twenty PLAYER_CURRENCY_ strings are declared in the same order as VALUE_TYPE_ 1 to
		/// 20 below, and the names pair one to one: the nth string here goes with value type n. For
		/// example, "dnf" is fifth and VALUE_TYPE_DNF is 5, and "pk_honor" is twentieth and
		/// VALUE_TYPE_PK_HONOR is 20. Adding a currency to one list but not the other breaks that
		/// pairing by position.
		/// </summary>
		public const string PLAYER_CURRENCY_COIN = "coin";
		public const string PLAYER_CURRENCY_BIND_COIN = "bind_coin";
		public const string PLAYER_CURRENCY_GOLD = "gold";
		public const string PLAYER_CURRENCY_BIND_GOLD = "bind_gold";
		public const string PLAYER_CURRENCY_DNF = "dnf";
		public const string PLAYER_CURRENCY_EXP = "exp";
		public const string PLAYER_CURRENCY_CULTIVATION = "cultivation";
		public const string PLAYER_CURRENCY_WAKAN_VALUE = "wakan_value";
		public const string PLAYER_CURRENCY_DONATE = "donate";
		public const string PLAYER_CURRENCY_STA = "sta";
		public const string PLAYER_CURRENCY_HONOR = "honor";
		public const string PLAYER_CURRENCY_PK_VALUE = "pk_value";
		public const string PLAYER_CURRENCY_CURSE_VALUE = "curse_value";
		public const string PLAYER_CURRENCY_CLASH_POINT = "clash_point";
		public const string PLAYER_CURRENCY_DUNGEON_BOSS_POINT = "dungeon_boss_point";
		public const string PLAYER_CURRENCY_CROSS_FIGHT_POINT = "cross_fight_point";
		public const string PLAYER_CURRENCY_CROSS_FIGHT_HONOR = "cross_fight_honor";
		public const string PLAYER_CURRENCY_GOD_ARMOR = "god_armor";
		public const string PLAYER_CURRENCY_GOD_WEAPON = "god_weapon";
		public const string PLAYER_CURRENCY_PK_HONOR = "pk_honor";
		/// <summary>
		/// The guild currency strings recur in other groups. "cur_build_value" is also
		/// GUILD_TYPE_BUILD_VALUE and TASK_REWARD_GUILD_TYPE_CUR_BUILD_VALUE, and "cur_fund_value"
		/// is also GUILD_TYPE_CUR_FUND_VALUE and TASK_REWARD_GUILD_TYPE_CUR_FUND_VALUE, so each of
		/// these strings equals three constants at once.
		/// </summary>
		public const string GUILD_CURRENCY_CUR_BUILD_VALUE = "cur_build_value";
		public const string GUILD_CURRENCY_CUR_FUND_VALUE = "cur_fund_value";
		public const string GUILD_CURRENCY_LIVENESS = "liveness";




		/// <summary>
		/// Condition types run 1 to 7 without gaps. Level 1 and power 2 carry the same values as
		/// PLAYER_CONDITION_LV and PLAYER_CONDITION_POWER.
		/// </summary>
		public const int CONDITION_TYPE_LEVEL = 1;
		public const int CONDITION_TYPE_POWER = 2;
		public const int CONDITION_TYPE_VIP_LEVEL = 3;
		public const int CONDITION_TYPE_TO_STAR = 4;
		public const int CONDITION_TYPE_PASS_LEVEL = 5;
		public const int CONDITION_TYPE_START_TIME = 6;
		public const int CONDITION_TYPE_CLOSE_TIME = 7;

		/// <summary>
		/// These are integer flags, not C# bool: 1 for true and 0 for false. GOOD_BIND_TYPE_BIND
		/// and GOOD_BIND_TYPE_UNBIND use the same 1 and 0. LOGIN_REWARD_SPREE_1 and _0 hold the
		/// digits as strings, which cannot be compared with these ints without a conversion.
		/// </summary>
		public const int BOOLEAN_TRUE = 1;
		public const int BOOLEAN_FALSE = 0;


		/// <summary>
		/// Ordinary scene types run 1 to 14 without gaps. Dungeon-style scene types sit in a
		/// separate band above 1000, so the two ranges cannot collide.
		/// </summary>
		public const int SCENE_TYPE_WORLD = 1;
		public const int SCENE_TYPE_MAIN_CITY = 2;
		public const int SCENE_TYPE_NEW_COMMER = 3;
		public const int SCENE_TYPE_CAMP_BATTLE = 4;
		public const int SCENE_TYPE_GUILD_MANOR = 5;
		public const int SCENE_TYPE_MULTI_LINE = 6;
		public const int SCENE_TYPE_BOSS = 7;
		public const int SCENE_TYPE_OUTDOOR = 8;
		public const int SCENE_TYPE_GUILD_DUNGEON = 9;
		public const int SCENE_TYPE_CROSS_FIGHT = 10;
		public const int SCENE_TYPE_PALACE = 11;
		public const int SCENE_TYPE_MINE = 12;
		public const int SCENE_TYPE_PK = 13;
		public const int SCENE_TYPE_BOSS_HOME = 14;
		/// <summary>
		/// Dungeon and team scene types sit in the thousands: 1001 to 1004 for the dungeon kinds,
		/// and 1501 and 1502 for team scenes.
		/// </summary>
		public const int SCENE_TYPE_DUNGEON_BOSS = 1001;
		public const int SCENE_TYPE_DUNGEON_MAINLINE = 1002;
		public const int SCENE_TYPE_DUNGEON_CHONGLOU = 1003;
		public const int SCENE_TYPE_DUNGEON_GUILD = 1004;
		public const int SCENE_TYPE_TEAM_BOSS = 1501;
		public const int SCENE_TYPE_TEAM_DEFEND = 1502;
		/// <summary>
		/// SCENE_TYPE_MIN_DUNGEON and SCENE_TYPE_MAX_DUNGEON are bounds, not scene types, since no
		/// scene constant here takes 1000 or 2000. Every dungeon-band value, including 1501, 1502,
		/// 1998 and 1999, lies strictly between them. A test such as 1502 &gt; 1000 &amp;&amp; 1502
		/// &lt; 2000 holds, while 14 fails it. Whether the bounds themselves count depends on the
		/// comparison each caller writes.
		/// </summary>
		public const int SCENE_TYPE_MIN_DUNGEON = 1000;
		public const int SCENE_TYPE_MAX_DUNGEON = 2000;
		/// <summary>
		/// Adventure and world boss scenes are numbered down from the top of the dungeon band, 1999
		/// then 1998, so they lie inside it next to the upper bound rather than right after the
		/// team scenes.
		/// </summary>
		public const int SCENE_TYPE_ADVENTURE = 1999;
		public const int SCENE_TYPE_WORLD_BOSS = 1998;

		/// <summary>
		/// Value types 1 to 20 mirror the PLAYER_CURRENCY_ strings position by position. They do
		/// not follow the GOODS_SUBTYPE_SPECIAL_ numbering: experience is VALUE_TYPE_EXP 6 but
		/// GOODS_SUBTYPE_SPECIAL_EXP 4, so converting between the two needs an explicit mapping,
		/// not an offset.
		/// </summary>
		public const int VALUE_TYPE_COIN = 1;
		public const int VALUE_TYPE_BIND_COIN = 2;
		public const int VALUE_TYPE_GOLD = 3;
		public const int VALUE_TYPE_BIND_GOLD = 4;
		public const int VALUE_TYPE_DNF = 5;
		public const int VALUE_TYPE_EXP = 6;
		public const int VALUE_TYPE_CULTIVATION = 7;
		public const int VALUE_TYPE_WAKAN_VALUE = 8;
		public const int VALUE_TYPE_DONATE = 9;
		public const int VALUE_TYPE_STA = 10;
		public const int VALUE_TYPE_HONOR = 11;
		public const int VALUE_TYPE_PK_VALUE = 12;
		public const int VALUE_TYPE_CURSE_VALUE = 13;
		public const int VALUE_TYPE_CLASH_POINT = 14;
		public const int VALUE_TYPE_DUNGEON_BOSS_POINT = 15;
		public const int VALUE_TYPE_CROSS_FIGHT_POINT = 16;
		public const int VALUE_TYPE_CROSS_FIGHT_HONOR = 17;
		public const int VALUE_TYPE_GOD_ARMOR = 18;
		public const int VALUE_TYPE_GOD_WEAPON = 19;
		public const int VALUE_TYPE_PK_HONOR = 20;


		//************道具类型*************
	    public const int GOODS_TYPE_EQUIP = 1;
	    /// <summary>
	    /// Top-level goods types run 1 to 13 without gaps, starting with GOODS_TYPE_EQUIP, then
	    /// jump to 29, 30 and 31. Most subtype codes below are type × 100 plus a running index, so
	    /// their leading digits name the type. For example, 101 to 108 belong to equip (1), 1101
	    /// belongs to stone (11), and 3101 belongs to gemstone (31).
	    /// </summary>
	    public const int GOODS_TYPE_CURRENCY = 2;
	    public const int GOODS_TYPE_RECOVERY = 3;
	    public const int GOODS_TYPE_PACKAGE = 4;
	    public const int GOODS_TYPE_EXP = 5;
	    public const int GOODS_TYPE_PROPERTY = 6;
	    public const int GOODS_TYPE_CONVEY = 7;
	    public const int GOODS_TYPE_BOOK = 8;
        public const int GOODS_TYPE_OTHER = 9;
		public const int GOODS_TYPE_FASHION = 10;
		public const int GOODS_TYPE_STONE = 11;
		public const int GOODS_TYPE_GUILD = 12;
		public const int GOODS_TYPE_MOUNT_EQUIP = 13;
		/// <summary>
		/// Types 29 to 31 leave 14 to 28 unused in this group. The special currency subtypes are
		/// numbered 0 to 15 rather than 29xx, and no subtypes are declared for 30, so of these
		/// three only gemstone (31) has subtypes that start with its own type number.
		/// </summary>
		public const int GOODS_TYPE_SPECIAL_CURRENCY = 29;
		public const int GOODS_TYPE_VIP_CARD = 30;
		public const int GOODS_TYPE_GEMSTONE = 31;
		//************道具细分类型*************
		//装备细分类型
		public const int GOODS_SUBTYPE_EQUIP_WEAPON = 101;
		/// <summary>
		/// Equipment slots take 101 to 108. BURST_TYPE_EQUIP_ and AUCTION_TYPE_ name the same slots
		/// in their own numbering. Ring, for example, is subtype 108, burst type 3 and auction type
		/// 6, so a slot code has to be translated for each group.
		/// </summary>
		public const int GOODS_SUBTYPE_EQUIP_HAT = 102;
		public const int GOODS_SUBTYPE_EQUIP_CLOTHES = 103;
		public const int GOODS_SUBTYPE_EQUIP_MEDAL = 104;
		public const int GOODS_SUBTYPE_EQUIP_SPECIAL_RING = 105;
		public const int GOODS_SUBTYPE_EQUIP_NECKLACE = 106;
		public const int GOODS_SUBTYPE_EQUIP_BRACELET = 107;
		public const int GOODS_SUBTYPE_EQUIP_RING = 108;
		//货币细分类型
		public const int GOODS_SUBTYPE_CURRENCY_COIN = 201;
		/// <summary>
		/// Currency subtypes 201 to 212 are contiguous. Subtracting 200 gives the matching
		/// VALUE_TYPE_ only for the first four: 203 − 200 = 3 = VALUE_TYPE_GOLD. But 205 − 200 = 5
		/// is VALUE_TYPE_DNF, while experience is VALUE_TYPE_EXP 6.
		/// </summary>
		public const int GOODS_SUBTYPE_CURRENCY_BIND_COIN = 202;
		public const int GOODS_SUBTYPE_CURRENCY_GOLD = 203;
		public const int GOODS_SUBTYPE_CURRENCY_BIND_GOLD = 204;
		public const int GOODS_SUBTYPE_CURRENCY_EXP = 205;
		public const int GOODS_SUBTYPE_GUILD_FUND = 206;
		public const int GOODS_SUBTYPE_CLASH_POINT = 207;
		public const int GOODS_SUBTYPE_DUNGEON_BOSS_POINT = 208;
		public const int GOODS_SUBTYPE_CROSS_FIGHT_POINT = 209;
		public const int GOODS_SUBTYPE_CROSS_FIGHT_HONOR = 210;
		public const int GOODS_SUBTYPE_GOD_ARMOR = 211;
		public const int GOODS_SUBTYPE_GOD_WEAPON = 212;

		//药水细分类型
		public const int GOODS_SUBTYPE_POTION_TIMELY_HP_MP = 303;
		/// <summary>
		/// Potion subtypes are declared out of numeric order, which has no effect for constants.
		/// The 300 band holds 301 to 308 and 310, and 309 goes to GOODS_SUBTYPE_TIMELY_STA under
		/// the gift-package heading.
		/// </summary>
		public const int GOODS_SUBTYPE_POTION_CONTINUED_HP = 304;
		public const int GOODS_SUBTYPE_POTION_CONTINUED_MP = 305;
		public const int GOODS_SUBTYPE_POTION_POOL_HP = 306;
		public const int GOODS_SUBTYPE_POTION_POOL_MP = 307;
		public const int GOODS_SUBTYPE_POTION_TIMELY_HP = 301;
		public const int GOODS_SUBTYPE_POTION_TIMELY_MP = 302;
		public const int GOODS_SUBTYPE_POTION_CONTINUED_HP_MP = 308;
		public const int GOODS_SUBTYPE_POTION_POOL_HP_MP = 310;

		//礼包细分类型
		public const int GOODS_SUBTYPE_TIMELY_STA = 309;
		/// <summary>
		/// Although it is listed under the gift-package heading, GOODS_SUBTYPE_TIMELY_STA is 309,
		/// inside the 300 band. A leading-digit test therefore files it under GOODS_TYPE_RECOVERY
		/// (3), not GOODS_TYPE_PACKAGE (4), whose own subtypes are 401 to 403.
		/// </summary>
		public const int GOODS_SUBTYPE_PACKAGE_RANDOM = 401;
		public const int GOODS_SUBTYPE_PACKAGE_ORDINARY = 402;
		public const int GOODS_SUBTYPE_PACKAGE_POTION = 403;
		//经验细分类型
		public const int GOODS_SUBTYPE_EXP_TIMELY = 501;
		/// <summary>
		/// Experience item subtypes take 501 to 504, the band of GOODS_TYPE_EXP (5).
		/// </summary>
		public const int GOODS_SUBTYPE_EXP_CONTINUED = 502;
		public const int GOODS_SUBTYPE_EXP_MULTIPLE = 503;
		public const int GOODS_SUBTYPE_EXP_STONE = 504;
		//属性细分类型
		public const int GOODS_SUBTYPE_PROPERTY_TIMELY = 601;
		/// <summary>
		/// Property subtypes run 601 to 610 without gaps. The last three carry OTHER_ in their
		/// names yet take 6xx values, so by number they belong with GOODS_TYPE_PROPERTY (6), not
		/// GOODS_TYPE_OTHER (9).
		/// </summary>
		public const int GOODS_SUBTYPE_PROPERTY_BUFFER = 602;
		public const int GOODS_SUBTYPE_PROPERTY_LUCKY = 603;
		public const int GOODS_SUBTYPE_PROPERTY_CULTIVATION = 604;
		public const int GOODS_SUBTYPE_PROPERTY_WAKAN = 605;
		public const int GOODS_SUBTYPE_PROPERTY_DONATE = 606;
		public const int GOODS_SUBTYPE_PROPERTY_PK = 607;
		public const int GOODS_SUBTYPE_OTHER_CURSE_LOW = 608;
		public const int GOODS_SUBTYPE_OTHER_PKPOINT_LOW = 609;
		public const int GOODS_SUBTYPE_OTHER_EXPLOIT = 610;
		//传送细分类型
        public const int GOODS_SUBTYPE_CONVEY_RANDOM = 701;
        /// <summary>
        /// Conveyance subtypes take 701 to 703, the band of GOODS_TYPE_CONVEY (7).
        /// </summary>
        public const int GOODS_SUBTYPE_CONVEY_FIXED = 702;
		public const int GOODS_SUBTYPE_CONVEY_SHOE = 703;
		//书籍细分类型
		public const int GOODS_SUBTYPE_BOOK_WARRIOR = 801;
		/// <summary>
		/// Skill book subtypes 801, 802 and 803 follow the same warrior, mage, taoist order as
		/// CAREER_WARRIOR 100, CAREER_MAGE 200 and CAREER_TAOIST 300, but step by one. The auction
		/// groups list the same three books as mage, warrior, taoist: 12, 13, 14 in AUCTION_TYPE_
		/// and 1, 2, 3 in AUCTION_SUB_TYPE_.
		/// </summary>
		public const int GOODS_SUBTYPE_BOOK_MAGICIAN = 802;
		public const int GOODS_SUBTYPE_BOOK_TAOIST = 803;
		//其它细分类型
        public const int GOODS_SUBTYPE_OTHER_STRENGTHEN = 901;
        /// <summary>
        /// Miscellaneous subtypes fill 901 to 919 without gaps. Several have auction sub-type
        /// counterparts with unrelated numbers, for example GOODS_SUBTYPE_DRAWING 916 against
        /// AUCTION_SUB_TYPE_DRAWING 24, and GOODS_SUBTYPE_OTHER_SKILL_EXP 907 against
        /// AUCTION_SUB_TYPE_SKILL_EXP 13.
        /// </summary>
        public const int GOODS_SUBTYPE_OTHER_TASK = 902;
        public const int GOODS_SUBTYPE_OTHER_PILL_MOUNT = 903;
        public const int GOODS_SUBTYPE_OTHER_YUHUN = 904;
        public const int GOODS_SUBTYPE_OTHER_CHAT = 905;
		public const int GOODS_SUBTYPE_OTHER_VARIA = 906;
		public const int GOODS_SUBTYPE_OTHER_SKILL_EXP = 907;
		public const int GOODS_SUBTYPE_OTHER_STRENG_STOEN = 908;
		public const int GOODS_SUBTYPE_OTHER_MATERIAL = 909;
		public const int GOODS_SUBTYPE_OTHER_SKILL_UP = 910;
		public const int GOODS_SUBTYPE_OTHER_BOSS_TICKET = 911;
		public const int GOODS_SUBTYPE_OTHER_BLACK_STONE = 912;
		public const int GOODS_SUBTYPE_OTHER_RESIGN = 913;
		public const int GOODS_SUBTYPE_OTHER_FINDING = 914;
		public const int GOODS_SUBTYPE_OTHER_GUILD = 915;
		public const int GOODS_SUBTYPE_DRAWING = 916;
		public const int GOODS_SUBTYPE_GOD_WEAPON_WASH = 917;
		public const int GOODS_SUBTYPE_GOD_WEAPON_ACTIVE = 918;
		public const int GOODS_SUBTYPE_SPECIAL_RING_MATERIAL = 919;
		//时装细分类型
		public const int GOODS_SUBTYPE_OTHER_PLAYER_FASHION = 1001;
		/// <summary>
		/// Fashion subtypes 1001 and 1002 share their numbers with SCENE_TYPE_DUNGEON_BOSS and
		/// SCENE_TYPE_DUNGEON_MAINLINE. The groups are separate, so the matching numbers carry no
		/// link.
		/// </summary>
		public const int GOODS_SUBTYPE_OTHER_MOUNT_FASHION = 1002;
		//宝石细分类型
		public const int GOODS_SUBTYPE_STONE_VENUS = 1101;
		/// <summary>
		/// Stone subtypes take 1101 to 1105, then skip to 1110 for GOODS_SUBTYPE_STONE_EXP, which
		/// leaves 1106 to 1109 unused here.
		/// </summary>
		public const int GOODS_SUBTYPE_STONE_JUPITER = 1102;
		public const int GOODS_SUBTYPE_STONE_MERCURY = 1103;
		public const int GOODS_SUBTYPE_STONE_MARS = 1104;
		public const int GOODS_SUBTYPE_STONE_SATURE = 1105;
		public const int GOODS_SUBTYPE_STONE_EXP = 1110;
		//坐骑装备细分类型
		public const int GOODS_SUBTYPE_MOUNT_EQUIP_HEAD = 1201;
		/// <summary>
		/// Mount equipment subtypes take 1201 to 1204, and GOODS_SUBTYPE_MONUT_EQUIP_DEBRIS further
		/// down takes 1205. Their leading digits are 12, the value of GOODS_TYPE_GUILD, while
		/// GOODS_TYPE_MOUNT_EQUIP is 13. For these codes, dividing the subtype by 100 does not give
		/// the goods type.
		/// </summary>
		public const int GOODS_SUBTYPE_MOUNT_EQUIP_BODY = 1202;
		public const int GOODS_SUBTYPE_MOUNT_EQUIP_FOOT = 1203;
		public const int GOODS_SUBTYPE_MOUNT_EQUIP_OTHER = 1204;
		//特殊货币细分类型
		public const int GOODS_SUBTYPE_SPECIAL_COIN = 0;
		/// <summary>
		/// Special currency subtypes use a zero-based run from 0 to 15 instead of the 29xx pattern,
		/// so 0 here is a real subtype (coin), not "none". The order differs from VALUE_TYPE_: here
		/// exp is 4, donate 5, cultivation 6 and sta 7, while VALUE_TYPE_ has exp 6, cultivation 7,
		/// donate 9 and sta 10. This group also has no dnf entry and has an exploit entry at 8,
		/// which VALUE_TYPE_ lacks.
		/// </summary>
		public const int GOODS_SUBTYPE_SPECIAL_BIND_COIN = 1;
		public const int GOODS_SUBTYPE_SPECIAL_GOLD = 2;
		public const int GOODS_SUBTYPE_SPECIAL_BIND_GOLD = 3;
		public const int GOODS_SUBTYPE_SPECIAL_EXP = 4;
		public const int GOODS_SUBTYPE_SPECIAL_DONATE = 5;
		public const int GOODS_SUBTYPE_SPECIAL_CULTIVATION = 6;
		public const int GOODS_SUBTYPE_SPECIAL_STA = 7;
		public const int GOODS_SUBTYPE_SPECIAL_EXPLOIT = 8;
		public const int GOODS_SUBTYPE_SPECIAL_CLASH_POINT = 9;
		public const int GOODS_SUBTYPE_SPECIAL_DUNGEON_BOSS_POINT = 10;
		public const int GOODS_SUBTYPE_SPECIAL_CROSS_FIGHT_POINT = 11;
		public const int GOODS_SUBTYPE_SPECIAL_CROSS_FIGHT_HONOR = 12;
		public const int GOODS_SUBTYPE_SPECIAL_GOD_ARMOR = 13;
		public const int GOODS_SUBTYPE_SPECIAL_GOD_WEAPON = 14;
		public const int GOODS_SUBTYPE_SPECIAL_PK_HONOR = 15;
		//宝石细分类型
		public const int GOODS_SUBTYPE_KKSUIBIAN = 9999;
		/// <summary>
		/// Gemstone subtypes 3101 to 3106 follow the type × 100 rule for GOODS_TYPE_GEMSTONE (31).
		/// GOODS_SUBTYPE_KKSUIBIAN, declared just before them, is 9999 and falls outside that band,
		/// so a test on 3101 to 3106 leaves it out.
		/// </summary>
		public const int GOODS_SUBTYPE_RED_GEMSTONE = 3101;
		public const int GOODS_SUBTYPE_GREEN_GEMSTONE = 3102;
		public const int GOODS_SUBTYPE_BLUE_GEMSTONE = 3103;
		public const int GOODS_SUBTYPE_YELLOW_GEMSTONE = 3104;
		public const int GOODS_SUBTYPE_PURPLE_GEMSTONE = 3105;
		public const int GOODS_SUBTYPE_COLORFUL_GEMSTONE = 3106;
		//其他坐骑装备材料细分类型
		public const int GOODS_SUBTYPE_MONUT_EQUIP_DEBRIS = 1205;

		/// <summary>
		/// No goods type 41 is declared here, so GOODS_SUBTYPE_GOOD_ATTR (4101) has no matching
		/// GOODS_TYPE_ constant under the type × 100 rule.
		/// </summary>
		public const int GOODS_SUBTYPE_GOOD_ATTR = 4101;



		/// <summary>
		/// Bind flags use the same 1 and 0 as BOOLEAN_TRUE and BOOLEAN_FALSE, so a bind value tests
		/// the same against either pair.
		/// </summary>
		public const int GOOD_BIND_TYPE_BIND = 1;		//绑定道具
		public const int GOOD_BIND_TYPE_UNBIND = 0;		//非绑定道具

		/// <summary>
		/// Quality colours rise from 0 to 4 in the order white, green, blue, purple, orange. A
		/// numeric test such as color &gt;= GOODS_COLOR_PURPLE therefore picks purple (3) and
		/// orange (4). BURST_COLOR_ is a separate scale that starts at 1.
		/// </summary>
		public const int GOODS_COLOR_WHITE = 0;			//白色道具
		public const int GOODS_COLOR_GREEN = 1;			//绿色道具
		public const int GOODS_COLOR_BLUE = 2;			//蓝色道具
		public const int GOODS_COLOR_PURPLE = 3;		//紫色道具
		public const int GOODS_COLOR_ORANGE = 4;		//橙色道具
		
		//buffer 叠加属性
		public const string BUFF_COVER_ATTR_TYPE = "type";
		/// <summary>
		/// BUFF_COVER_ATTR_TYPE holds "type", the same string as BUFF_FIELD_TYPE, so a lookup with
		/// either constant reads the same key. Keys such as "interval" and "compatibility" are
		/// plain lower case and are matched case-sensitively.
		/// </summary>
		public const string BUFF_COVER_ATTR_LEVEL = "level";
		public const string BUFF_COVER_ATTR_DATA_VALUE = "data_value";
		public const string BUFF_COVER_ATTR_VALID_TYPE = "valid_type";
		public const string BUFF_COVER_ATTR_VALID_COND = "valid_cond";
		public const string BUFF_COVER_ATTR_INTERVAL = "interval";
		public const string BUFF_COVER_ATTR_VALID_VALUE = "valid_value";
		public const string BUFF_COVER_ATTR_COMPATIBILITY = "compatibility";
		public const string BUFF_COVER_ATTR_CHANGE_SCENE_DELETE = "valid_type";
		public const string BUFF_COVER_ATTR_OFFLINE_DELETE = "offline_delete";
		public const string BUFF_COVER_ATTR_DEAL_DELETE = "deal_delete";
		
		//*****************条件判断运算符**************
		public const int CONTRAST_OPERATOR_GT = 1;	//大于
		/// <summary>
		/// Codes 1 to 6 are two-operand comparisons. Comparing 5 against 3, GT (1), GE (2) and NE
		/// (6) hold, while EQ (3), LT (4) and LE (5) do not. Comparing 3 against 3, GE, EQ and LE
		/// hold. CONDITION_RANGE_, REWARD_CONDS_TYPE_ and REWARD_CONDITION_RANGE_ number the same
		/// tests differently.
		/// </summary>
		public const int CONTRAST_OPERATOR_GE = 2;	//大于等于
		public const int CONTRAST_OPERATOR_EQ = 3;	//等于
		public const int CONTRAST_OPERATOR_LT = 4;	//小于
		public const int CONTRAST_OPERATOR_LE = 5;	//小于等于
		public const int CONTRAST_OPERATOR_NE = 6;	//不等于
		
		/// <summary>
		/// Codes 7 and 8 follow straight after the six comparisons, so 1 to 8 are all taken in this
		/// group and the next free code is 9.
		/// </summary>
		public const int CONTRAST_OPERATOR_EXIST = 7;	//存在
		public const int CONTRAST_OPERATOR_NOT_EXIST = 8;	//不存在
		
		//*****************技能效果类型***************
		public const int EFFECT_TYPE_ATTRIBUTE = 0;				//属性
		/// <summary>
		/// Effect codes 0 to 28 are all taken, with 0 for plain attribute effects. EFFECT_TYPE_EXP
		/// (9) and EFFECT_TYPE_ADD_EXP (10) share the same description in their comments but are
		/// distinct codes, so a check for one does not match the other.
		/// </summary>
		public const int EFFECT_TYPE_REGAIN_HP = 1;				//HP恢复
		public const int EFFECT_TYPE_REGAIN_MP = 2;				//MP恢复
		public const int EFFECT_TYPE_DIRECT_DAMAGE = 3;			//直接伤害
		public const int EFFECT_TYPE_HIDING = 4;				//隐身
		public const int EFFECT_TYPE_ABSORB_DAMAGE = 5;			//吸收伤害
		public const int EFFECT_TYPE_REMISSION_DAMAGE = 6;		//抵抗伤害
		public const int EFFECT_TYPE_FREEZE = 7;				//冻结
		public const int EFFECT_TYPE_DIZZY = 8;					//目标眩晕
		public const int EFFECT_TYPE_EXP = 9;					//经验加成
		public const int EFFECT_TYPE_ADD_EXP = 10;				//经验加成
		public const int EFFECT_TYPE_REGAIN_HPMP = 11;			//HP/MP恢复
		public const int EFFECT_TYPE_HPMP_POOL = 12;			//HP/MP泉
		/// <summary>
		/// EFFECT_TYPE_ADD_COIN is 28 even though it is declared between 12 and 13. Source order
		/// has no effect on constants, and 13 to 27 follow it, so no number from 0 to 28 is left
		/// free.
		/// </summary>
		public const int EFFECT_TYPE_ADD_COIN = 28;				//金钱加成
		public const int EFFECT_TYPE_ATTACK = 13;				//攻击
		public const int EFFECT_TYPE_MOVE = 14;					//移动
		public const int EFFECT_TYPE_TILE = 15;					//毁容
		public const int EFFECT_TYPE_SUMMON = 16;				//召唤
		public const int EFFECT_TYPE_DIRECT_TREAT = 17;			//治疗
		public const int EFFECT_TYPE_COLLIDE = 18;				//撞击
		public const int EFFECT_TYPE_EXCLUDE = 19;				//清除debuff
		public const int EFFECT_TYPE_BENUMB = 20;				//麻痹
		public const int EFFECT_TYPE_IMMOBILIZED = 21;			//定身
		public const int EFFECT_TYPE_DEEPEN_DAMAGE = 22;		//增加所有伤害
		public const int EFFECT_TYPE_MITIGATION_DAMAGE = 23;	//降低所有伤害
		public const int EFFECT_TYPE_RESURRECTION = 24;			//复活
		public const int EFFECT_TYPE_CURSE = 25;				//中毒
		public const int EFFECT_TYPE_INVINCIBLE = 26;			//无敌
		public const int EFFECT_TYPE_SUMMON_MON = 27;			//召唤怪物
		/// <summary>
		/// After 28 the codes jump to 40 for buff removal, then 50 to 59 for the buff, privilege,
		/// chest, collect, crowd-control and cleanse effects. This leaves 29 to 39 and 41 to 49
		/// unused here.
		/// </summary>
		public const int EFFECT_TYPE_REMOVE_BUFF = 40;			//只能删除buff
		public const int EFFECT_TYPE_BUFF = 50;					//BUFF
		public const int EFFECT_TYPE_VIP_PRIVILEGES= 51;		//vip特权
		public const int EFFECT_TYPE_CONTEND_BOX = 52;			//新宝箱类型
		public const int EFFECT_TYPE_ATTACKFORCE_BUFF = 53;		//攻击力BUFF
		public const int EFFECT_TYPE_DEFENDFORCE_BUFF = 54;		//防御力BUFF
		public const int EFFECT_TYPE_COLLECT = 55;				//采集
		/// <summary>
		/// EFFECT_TYPE_FROZEN (56) and EFFECT_TYPE_FREEZE (7) are separate effect codes.
		/// SKILL_USE_ERROR_FROZEN (17) belongs to the skill error group, not to the effects.
		/// </summary>
		public const int EFFECT_TYPE_FROZEN = 56;				//冰冻
		public const int EFFECT_TYPE_TAUNT = 57;				//嘲讽
		public const int EFFECT_TYPE_REMOVE_ALL_SUB_BUFF = 58;	//解除所有不利状态
		public const int EFFECT_TYPE_REMOVE_ALL_ADD_BUFF = 59;	//解除所有增益状态
		
		public const int SIGN_AWARD_TYPE_DAILY = 1;//签到类型
		public const int SIGN_AWARD_TYPE_ACCUMULATE = 2;//累计签到类型
		
		/// <summary>
		/// The sign-in award kinds and the camp reward roles both use only 1 and 2, so the same
		/// number names a sign-in kind in one group and a camp reward role in the other.
		/// </summary>
		public const int CAMP_REWARD_TYPE_MASTER = 1;//活动奖励类型(城主)
		public const int CAMP_REWARD_TYPE_COMMON = 2;//活动奖励类型(队员)
		
        //称号类型
        public const int TITLE_TYPE_KINGDOM = 1;        //王国
        /// <summary>
        /// A title is described by three independent codes: its kind (1 to 3), how it is acquired
        /// (1 automatic, 2 manual), and, for automatic titles, the condition (0 to 12).
        /// </summary>
        public const int TITLE_TYPE_RANK = 2;           //排行榜
        public const int TITLE_TYPE_ACHIEVEMENT = 3;    //成就

        //获得方式
        public const int TITLE_ACQUIRE_TYPE_AUTO = 1;       //自动获得
        public const int TITLE_ACQUIRE_TYPE_MANUAL = 2;     //手动佩戴

        //自动获得类型
        public const int TITLE_ACQUIRE_CONDITION_IMPOSSIBLE = 0;
        /// <summary>
        /// TITLE_ACQUIRE_CONDITION_IMPOSSIBLE takes 0, which sets it apart from the twelve
        /// condition codes 1 to 12.
        /// </summary>
        public const int TITLE_ACQUIRE_CONDITION_ARENA_WIN = 1;         //竞技场胜利
        public const int TITLE_ACQUIRE_CONDITION_ARENA_CONS_WIN = 2;    //竞技场连胜
        public const int TITLE_ACQUIRE_CONDITION_GUILD_DONATE = 3;      //捐赠一百金砖
        public const int TITLE_ACQUIRE_CONDITION_JOIN_CAMP = 4;         //参加阵营战
        public const int TITLE_ACQUIRE_CONDITION_KILL_BOSS = 5;         //击杀世界BOSS
        public const int TITLE_ACQUIRE_CONDITION_ENJOY_PARTY = 6;       //参加狂欢节
        public const int TITLE_ACQUIRE_CONDITION_FRIEND_NUM = 7;        //好友数量
        public const int TITLE_ACQUIRE_CONDITION_ENEMY_NUM = 8;         //仇人数量
        public const int TITLE_ACQUIRE_CONDITION_USE_SPEAKER = 9;       //使用喇叭次数
        public const int TITLE_ACQUIRE_CONDITION_KILL_NUM = 10;         //击杀玩家数量
        public const int TITLE_ACQUIRE_CONDITION_PURPLE_RAND_ATTR_COUNT = 11;//7级以上,紫装或橙装上洗练属性, >= 4
        public const int TITLE_ACQUIRE_CONDITION_ORANGE_RAND_ATTR_COUNT = 12;   //90级以上,橙装上洗练属性, >= 2
		
		
		//技能使用错误码
		public const int SKILL_USE_ERROR_SKILL_NOT_CONDS =1;				//技能条件(法力值/血量值) 不足
		/// <summary>
		/// Skill error codes are 1 to 3 and 7 to 18. Codes 4, 5 and 6 are not used here, and no
		/// error code is 0.
		/// </summary>
		public const int SKILL_USE_ERROR_SKILL_PUB_CD= 2;					//技能公共 cd
		public const int SKILL_USE_ERROR_SKILL_CD= 3;						//技能 cd
		public const int SKILL_USE_ERROR_TARGET_IS_DEAL =7;					//目标已经死亡
		public const int SKILL_USE_ERROR_TARGET_IS_FAR =8;					//目标距离过远
		public const int SKILL_USE_ERROR_DIZZY = 9;							//处于眩晕状态
		public const int SKILL_USE_ERROR_SKILL_NOT_EXIST = 10;				//技能不存在
		public const int SKILL_USE_ERROR_TARGET_NOT_EXIST = 11;				//目标不存在
		public const int SKILL_USE_ERROR_GUILD_WAR_PREPARE = 12;			//宣战准备状态
		public const int SKILL_USE_ERROR_SKILL_NOT_ACTIVE = 13;				//技能没有激活
		public const int SKILL_USE_ERROR_BENUMB = 14;						//技能麻痹状态
		public const int SKILL_USE_ERROR_IMMOBILIZED =15;					//技能定身状态
		public const int SKILL_USE_ERROR_USER_IS_DEAL = 16;					//用户死亡状态不能释放技能
		public const int SKILL_USE_ERROR_FROZEN =17;						//冰冻状态不能释放技能
		public const int SKILL_USE_ERROR_PK_MAP_PREPARE = 18;				//准备状态
		//合成配方类型
		public const string COMPOSE_RECIPE_TYPE_RECIPE_TYPE_EQUIP = "recipe_type_equip";
		/// <summary>
		/// Each recipe type and subtype string is the constant's name after the
		/// COMPOSE_RECIPE_TYPE_ or COMPOSE_RECIPE_SUBTYPE_ prefix, in lower case. For example,
		/// COMPOSE_RECIPE_TYPE_RECIPE_TYPE_EQUIP holds "recipe_type_equip". Keeping this rule for
		/// new entries lets the value be read from the name and the name from the value.
		/// </summary>
		public const string COMPOSE_RECIPE_TYPE_RECIPE_TYPE_MOUNTEQUIP = "recipe_type_mountequip";
		public const string COMPOSE_RECIPE_TYPE_RECIPE_TYPE_ITEM = "recipe_type_item";
		public const string COMPOSE_RECIPE_TYPE_RECIPE_TYPE_METERIAL = "recipe_type_meterial";
		public const string COMPOSE_RECIPE_TYPE_RECIPE_TYPE_POWER = "recipe_type_power";
		public const string COMPOSE_RECIPE_TYPE_RECIPE_TYPE_GEMSTONE = "recipe_type_gemstone";
		public const string COMPOSE_RECIPE_TYPE_RECIPE_TYPE_ACTIV = "recipe_type_activ";
		public const string COMPOSE_RECIPE_TYPE_RECIPE_TYPE_SKILL = "recipe_type_skill";
		//合成配方子类型
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_20LVEQUIP = "recipe_subtype_20lvequip";
		/// <summary>
		/// Equipment recipe subtypes step by level through 20, 40, 50, 60, 70, 80, 90 and 100, with
		/// no 30 entry. The level sits inside the string, so an ordinal sort of the strings puts
		/// "recipe_subtype_100lvequip" before "recipe_subtype_20lvequip", because '1' sorts before
		/// '2'.
		/// </summary>
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_40LVEQUIP = "recipe_subtype_40lvequip";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_50LVEQUIP = "recipe_subtype_50lvequip";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_60LVEQUIP = "recipe_subtype_60lvequip";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_70LVEQUIP = "recipe_subtype_70lvequip";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_80LVEQUIP = "recipe_subtype_80lvequip";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_90LVEQUIP = "recipe_subtype_90lvequip";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_100LVEQUIP = "recipe_subtype_100lvequip";

		/// <summary>
		/// Unlike the equipment recipe subtypes, these subtypes carry no level in the string, and
		/// neither do the skill, gemstone and mount-part subtypes that follow.
		/// </summary>
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_MOUNTUPITEM = "recipe_subtype_mountupitem";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_WINGUPITEM = "recipe_subtype_wingupitem";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_GOLDBLOCK = "recipe_subtype_goldblock";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_STRENGTHENSTONE = "recipe_subtype_strengthenstone";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_SECRETBOOK = "recipe_subtype_secretbook";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_VALUABLEMETERIAL = "recipe_subtype_valuablemeterial";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_NORMALMETERIAL = "recipe_subtype_normalmeterial";

		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_MABI = "recipe_subtype_mabi";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_POWERFUL = "recipe_subtype_powerful";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_UNKICK = "recipe_subtype_unkick";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_RELIFE = "recipe_subtype_relife";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_DEFEND = "recipe_subtype_defend";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_FIRE = "recipe_subtype_fire";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_SPECAILBOX = "recipe_subtype_specailbox";


		/// <summary>
		/// Gem recipe subtypes list the colours as green, blue, yellow, red, purple, then colour.
		/// GOODS_SUBTYPE_ gemstones 3101 to 3106 and AUCTION_SUB_TYPE_ gemstones 5 to 10 both run
		/// red, green, blue, yellow, purple, colourful, so these strings link to those numbers only
		/// by name.
		/// </summary>
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_GREENGEMSTONE = "recipe_subtype_greengemstone";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_BLUEGEMSTONE = "recipe_subtype_bluegemstone";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_YELLOWGEMSTONE = "recipe_subtype_yellowgemstone";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_REDGEMSTONE = "recipe_subtype_redgemstone";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_PURPLEGEMSTONE = "recipe_subtype_purplegemstone";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_COLORGEMSTONE = "recipe_subtype_colorgemstone";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_BULESPAR = "recipe_subtype_bulespar";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_PURPLESPAR = "recipe_subtype_purplespar";

		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_SADDLE="recipe_subtype_saddle";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_CORBULA="recipe_subtype_corbula";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_FOOT="recipe_subtype_foot";
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_PENDANT="recipe_subtype_pendant";

		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_SZ="recipe_subtype_sz";//神装
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_BF="recipe_subtype_bf";//飞升(变身)
		public const string COMPOSE_RECIPE_SUBTYPE_RECIPE_SUBTYPE_ZM="recipe_subtype_zm";	//战魔






		/// <summary>
		/// Function module ids are declared in no numeric order. Within 1 to 87 every value is used
		/// exactly once, except 20, 27, 28, 31 and 42, which are free. No two FM_MODULE_ constants
		/// share a value, so a new module can take 88 or one of those free numbers without clashing
		/// with this group.
		/// </summary>
		public const int FM_MODULE_TASK = 4;
		public const int FM_MODULE_ROLE = 29;
		public const int FM_MODULE_BAG = 1;
		public const int FM_MODULE_SKILL = 3;
		
		public const int FM_MODULE_FIRST_RECHARGE = 37;
		public const int FM_MODULE_VIP = 6;
		public const int FM_MODULE_MALL = 35;
		public const int FM_MODULE_FRIEND = 9;
		public const int FM_MODULE_MAIL = 2;
		public const int FM_MODULE_DUNGEON_MAIN_LINE = 7;
		public const int FM_MODULE_SKILL_LVL_UP = 21;
		public const int FM_MODULE_ONHOOK = 8;
		public const int FM_MODULE_SETTING = 34;		
		public const int FM_MODULE_VITALITY = 11;
		public const int FM_MODULE_EQUIP = 13;
		public const int FM_MODULE_LUCKY = 22;
		public const int FM_MODULE_TEAM = 30;
		public const int FM_MODULE_SIGN = 10;
		public const int FM_MODULE_WING = 12;
		public const int FM_MODULE_CDK = 14;
		public const int FM_MODULE_MOUNT = 17;
		public const int FM_MODULE_SECRETARY = 18;
		public const int FM_MODULE_DUNGEON_BOSS = 19;
		public const int FM_MODULE_CAMP_BATTLE_MAP = 23;
		public const int FM_MODULE_GUILD = 32;
		public const int FM_MODULE_GUILD_MANOR = 5;
		public const int FM_MODULE_PK_MODE = 16;
		public const int FM_MODULE_AUCTION_HOUSE = 33;
		public const int FM_MODULE_CLASH = 36;
		public const int FM_MODULE_RANK = 26;
		public const int FM_MODULE_STONE = 24;
		public const int FM_MODULE_DUNGEON_CHONGLOU = 25;
		public const int FM_MODULE_MERIDIANS = 15;
		public const int FM_MODULE_OPEN_SERVER = 38;
		public const int FM_MODULE_BOSS_MAP = 39;
		public const int FM_MODULE_DUNGEON_PRACTICE = 40;
		public const int FM_MODULE_MORE = 41;
		public const int FM_MODULE_CHICKEN = 43;
		public const int FM_MODULE_DAILY_DISCOUNT = 44;
		public const int FM_MODULE_ONLINE = 45;
		public const int FM_MODULE_WIFI = 46;
		public const int FM_MODULE_LIMIT_REWARD = 47;
		public const int FM_MODULE_PERSONAL_REWARD = 48;
		public const int FM_MODULE_BOSS_SEARCH = 49;
		public const int FM_MODULE_MYTH_SHOP = 50;
		public const int FM_MODULE_LIMIT_TIME_DISCOUNT = 51;
		public const int FM_MODULE_MON_ATTACK_CITY = 52;
		public const int FM_MODULE_SBTQ = 53;
		public const int FM_MODULE_TITLE = 54;
		public const int FM_MODULE_VIP_MORE = 55;
		public const int FM_MODULE_MON_CHEST = 56;
		public const int FM_MODULE_SANSHI_LOGIN = 57;
		public const int FM_MODULE_OPEN_ACTIVITY = 58;
		public const int FM_MODULE_YUE_KA = 59;
		public const int FM_MODULE_ADVENTURE = 60;
		public const int FM_MODULE_OPEN_SERVER_ACTIVITY = 61;
		public const int FM_MODULE_WHEEL_LUCKY = 62;
		public const int FM_MODULE_WORLD_BOSS = 63;
		public const int FM_MODULE_MAIN_MENU = 64;
		public const int FM_MODULE_ACTIVITY_WELFARE = 65;
		public const int FM_MODULE_GEMSTONE = 66;
		public const int FM_MODULE_MOUNT_ACTIVITY = 67;
		public const int FM_MODULE_HOLIDAY_ACTIVITY = 68;
		public const int FM_MODULE_LIB_GEMSTONE_ACTIVITY = 69;
		public const int FM_MODULE_BOSS_KILL_ACTIVITY = 70;
		public const int FM_MODULE_WING_PRATICE_ACTIVITY = 71;
		public const int FM_MODULE_SPECIAL_BOSS_KILL_ACTIVIY = 72;
		public const int FM_MODULE_GOLD_ACTIVIY = 73;
		public const int FM_MODULE_BATTLE = 74;
		public const int FM_MODULE_GOD_EQUIP = 75;
		public const int FM_MODULE_FEED_BACK = 76;
		public const int FM_MODULE_DAILY_TASK = 77;
		public const int FM_MODULE_COMBINED_ACTIVITY = 78;
		public const int FM_MODULE_HOLIDAY_MAINACTIVITY = 79;
		public const int FM_MODULE_MALL_ICON = 80;
		public const int FM_MODULE_ACTIVITY_ICON = 81;
		public const int FM_MODULE_DAILY = 82;
		public const int FM_MODULE_COPY_TEAM = 83;
		public const int FM_MODULE_PK_WING = 84;
		public const int FM_MODULE_GOLD_MAN = 85;
		public const int FM_MODULE_FASHION = 86;
		/// <summary>
		/// FM_MODULE_NEW_BOSS_MAP holds the highest module id in the group, 87.
		/// </summary>
		public const int FM_MODULE_NEW_BOSS_MAP = 87;

		/// <summary>
		/// Both colour strings are six hexadecimal digits with no leading # sign.
		/// </summary>
		public const string COLOR_VALID = "00ff13";//绿色
		public const string COLOR_INVALID = "ff0000";//红色

		/// <summary>
		/// Currency goods ids are not one running sequence. Coin through clash point take 299990 to
		/// 299999, the next four count down from 299989 to 299986, god weapon and pk honor take
		/// 299966 and 299965, and dnf takes 29005. Computing an id by offset gives the wrong item:
		/// 299990 + (VALUE_TYPE_DNF − 1) = 299994, which is CURRENCY_GOODS_ID_EXP, not the dnf id.
		/// </summary>
		public const int CURRENCY_GOODS_ID_COIN = 299990;
		public const int CURRENCY_GOODS_ID_BIND_COIN = 299991;
		public const int CURRENCY_GOODS_ID_GOLD = 299992;
		public const int CURRENCY_GOODS_ID_BIND_GOLD = 299993;
		public const int CURRENCY_GOODS_ID_EXP = 299994;
		public const int CURRENCY_GOODS_ID_CULTIVATION = 299995;
		public const int CURRENCY_GOODS_ID_DONATE = 299996;
		public const int CURRENCY_GOODS_ID_DNF = 29005;
		public const int CURRENCY_GOODS_ID_STA = 299997;
		public const int CURRENCY_GOODS_ID_HONOR = 299998;
		public const int CURRENCY_GOODS_ID_CLASH_POINT = 299999;
		public const int CURRENCY_GOODS_ID_DUNGEON_BOSS_POINT = 299989;
		public const int CURRENCY_GOODS_ID_CROSS_FIGHT_POINT = 299988;
		public const int CURRENCY_GOODS_ID_CROSS_FIGHT_HONOR = 299987;
		public const int CURRENCY_GOODS_ID_GOD_ARMOR = 299986;
		public const int CURRENCY_GOODS_ID_GOD_WEAPON = 299966;
		public const int CURRENCY_GOODS_ID_PK_HONOR = 299965;




		/// <summary>
		/// Card status values rise from 100 to 1000, so status &gt;= CARD_STATUS_GOLDEN (300) holds
		/// for golden and supremacy and for no other status here.
		/// </summary>
		public const int CARD_STATUS_WHITE = 100;//月卡状态 非会员
		public const int CARD_STATUS_PURPLE = 200;//月卡 紫卡
		public const int CARD_STATUS_GOLDEN = 300;//月卡 金卡
		public const int CARD_STATUS_SUPREMACY = 1000;//月卡 至尊卡

		/// <summary>
		/// Card status type codes 1 to 3 are kept apart from the status values above, which are
		/// never below 100, so the two cannot be mistaken for each other by value.
		/// </summary>
		public const int CARD_STATUS_TYPE_TEMPORARY = 1;//月卡类型 时间赠送
		public const int CARD_STATUS_TYPE_NORMAL = 2;//月卡类型 日常购买
		public const int CARD_STATUS_TYPE_ETERNITY = 3;//月卡类型 永久

		/// <summary>
		/// Mall types start at 0 with level sale and run to 9 without gaps, so 0 is a real mall
		/// type here. MALL_TYPE_ and SHOP_TYPE_ number shops with similar names differently: the
		/// holiday shop is mall type 9 but shop type 7.
		/// </summary>
		public const int MALL_TYPE_LEVEL_SALE = 0;
		public const int MALL_TYPE_GOLD = 1;
		public const int MALL_TYPE_GUILD = 2;
		public const int MALL_TYPE_VIP = 3;
		public const int MALL_TYPE_GOLD_BIND = 4;
		public const int MALL_TYPE_SALE = 5;
		public const int MALL_TYPE_LIMIT_TIME_SALE=6;
		public const int MALL_TYPE_MYTH=7;
		public const int MALL_TYPE_CLASH_SHOP=8;
		public const int MALL_TYPE_HOLIDAY_SHOP=9;

		

		public const int LUCKY_TYPE_LUCKY_LV_40 = 1;
		public const int LUCKY_TYPE_LUCKY_LV_60 = 2;
		public const int LUCKY_TYPE_LUCKY_LV_VIP = 3;
		/// <summary>
		/// The two random event groups cover the same seven events. Their values agree for 3 to 7
		/// but are swapped for 1 and 2: horn is RANDOM_EVENT_TYPE_HORN 1 but RANDOM_EVENT_HORN 2,
		/// and kill monster is 2 in the first group and 1 in the second. A value stored under one
		/// group therefore cannot be read with the other group's names for those two events.
		/// </summary>
		public const int RANDOM_EVENT_TYPE_HORN = 1;
		public const int RANDOM_EVENT_TYPE_KILL_MONSTER = 2;
		public const int RANDOM_EVENT_TYPE_PK = 3;
		public const int RANDOM_EVENT_TYPE_KILL_BOSS = 4;
		public const int RANDOM_EVENT_TYPE_STRENGTHEN = 5;
		public const int RANDOM_EVENT_TYPE_LUCKY = 6;
		public const int RANDOM_EVENT_TYPE_DIE_TIMES = 7;
		public const int RANDOM_EVENT_KILL_MONSTER = 1;
		public const int RANDOM_EVENT_HORN = 2;
		public const int RANDOM_EVENT_PK = 3;
		public const int RANDOM_EVENT_KILL_BOSS = 4;
		public const int RANDOM_EVENT_STRENGTHEN = 5;
		public const int RANDOM_EVENT_LUCKY = 6;
		public const int RANDOM_EVENT_DIE_TIMES = 7;



		/// <summary>
		/// VIP privilege functions run 1 to 31, with 10 unused. VIP_PRIVILEGE_FUNCTION_FREE_TRUMPET
		/// is 12 while CARD_PRIVILEGE_FUNCTION_FREE_TRUMPET is 6, so the same privilege name has
		/// different codes in the VIP and card groups.
		/// </summary>
		public const int VIP_PRIVILEGE_FUNCTION_EXP_GAIN = 1;
        public const int VIP_PRIVILEGE_FUNCTION_DUNGEON_SWEEP = 2;
        public const int VIP_PRIVILEGE_FUNCTION_SKILL_ONE_KEY = 3;
        public const int VIP_PRIVILEGE_FUNCTION_SIGN_DOUBLE = 4;
        public const int VIP_PRIVILEGE_FUNCTION_TASK_DAY = 5;
        public const int VIP_PRIVILEGE_FUNCTION_LUCKY_PRIVILEGE = 6;
        public const int VIP_PRIVILEGE_FUNCTION_DUNGEON_VIP = 7;
        public const int VIP_PRIVILEGE_FUNCTION_FRIEND_MAX_COUNT = 8;
        public const int VIP_PRIVILEGE_FUNCTION_GOODS_USE_COUNT = 9;
		public const int VIP_PRIVILEGE_FUNCTION_EXPT_GOODS_RATIO = 11;
		public const int VIP_PRIVILEGE_FUNCTION_FREE_TRUMPET = 12;
		public const int VIP_PRIVILEGE_FUNCTION_MALL_XXX = 13;
		public const int VIP_PRIVILEGE_FUNCTION_STA_BUY_COUNT = 14;
		public const int VIP_PRIVILEGE_FUNCTION_DUEL_COUNT = 15;
		public const int VIP_PRIVILEGE_FUNCTION_CHONGLOU_COUNT = 16;
		public const int VIP_PRIVILEGE_FUNCTION_BOSS_DUNGEON_COUNT = 17;
		public const int VIP_PRIVILEGE_FUNCTION_BAG_CELL_COUNT = 18;
		public const int VIP_PRIVILEGE_FUNCTION_DUNGEON_PRACTICE = 19;
		public const int VIP_PRIVILEGE_FUNCTION_DUNGEON_SWEEP_NOCD = 20;
		public const int VIP_PRIVILEGE_FUNCTION_DUNGEON_MAIN_LINE_RESET = 21;
		public const int VIP_PRIVILEGE_FUNCTION_ONE_KEY_PICK = 22;
		public const int VIP_PRIVILEGE_FUNCTION_BILIBILY = 23;
		public const int VIP_PRIVILEGE_FUNCTION_ATTRIBUTE = 24;
		public const int VIP_PRIVILEGE_FUNCTION_BUFF = 25;
		public const int VIP_PRIVILEGE_FUNCTION_VIP_STORAGE = 26;
		public const int VIP_PRIVILEGE_FUNCTION_MOUNT_UPLV_COUNT = 27;
		public const int VIP_PRIVILEGE_FUNCTION_WING_UPLV_COUNT = 28;
		public const int VIP_PRIVILEGE_FUNCTION_MOUNT_SOUL_UPLV_COUNT = 29;
		public const int VIP_PRIVILEGE_FUNCTION_FORBIDDEN_AREA_SHOP_REFRESH_COUNT = 30;
		public const int VIP_PRIVILEGE_FUNCTION_OFFLINE_HIGH_FIND_BACK = 31;

		public const int CARD_PRIVILEGE_FUNCTION_FREE_AUCTION = 1;
		public const int CARD_PRIVILEGE_FUNCTION_STREN_DISCOUNT = 2;
		public const int CARD_PRIVILEGE_FUNCTION_MYSTERIOUS_SHOP_FREE_TIMES = 3;
		public const int CARD_PRIVILEGE_FUNCTION_DUNGEON_BOSS_DISCOUNT = 4;
		public const int CARD_PRIVILEGE_FUNCTION_BUFF = 5;
		public const int CARD_PRIVILEGE_FUNCTION_FREE_TRUMPET = 6;



		/// <summary>
		/// Burst types use 1 for coin and 2 for bag goods, then 3 to 10 for the eight equipment
		/// slots. The slot order differs from GOODS_SUBTYPE_EQUIP_: weapon is subtype 101 but burst
		/// type 8.
		/// </summary>
		public const int BURST_TYPE_CURRENCY_COIN = 1;
		public const int BURST_TYPE_BAG_GOODS = 2;
		public const int BURST_TYPE_EQUIP_RING = 3;
		public const int BURST_TYPE_EQUIP_BRACELET = 4;
		public const int BURST_TYPE_EQUIP_NECKLACE = 5;
		public const int BURST_TYPE_EQUIP_HAT = 6;
		public const int BURST_TYPE_EQUIP_CLOTHES = 7;
		public const int BURST_TYPE_EQUIP_WEAPON = 8;
		public const int BURST_TYPE_EQUIP_MEDAL = 9;
		public const int BURST_TYPE_EQUIP_SPECIAL_RING = 10;
		/// <summary>
		/// Recharge and consume activity types run 1 to 6. Their first three values agree with
		/// OPERATE_ACTIVITY_TYPE_ and REWARD_CONDITON_TYPE_: cumulative recharge is 2 and
		/// cumulative consume is 3 in all three groups.
		/// </summary>
		public const int RECHARGE_CONSUME_ACTIVITY_TYPE_UNINTERRUPTED_RECHARGE = 1;
		public const int RECHARGE_CONSUME_ACTIVITY_TYPE_CUMULATIVE_RECHARGE = 2;
		public const int RECHARGE_CONSUME_ACTIVITY_TYPE_CUMULATIVE_CONSUME = 3;
		public const int RECHARGE_CONSUME_ACTIVITY_TYPE_DAY_CHG = 4;
		public const int RECHARGE_CONSUME_ACTIVITY_TYPE_SIG_CHG = 5;
		public const int RECHARGE_CONSUME_ACTIVITY_TYPE_WEEK_CHG = 6;
		/// <summary>
		/// Open-server and merge-server timing are 2 and 3 here but SHOP_SHOW_TIME_KEY_OPEN_SERVER
		/// 3 and SHOP_SHOW_TIME_KEY_MERGER_SERVER 4 in the shop group, so these time kinds pair by
		/// name, not by value.
		/// </summary>
		public const int ACTIVITY_TIME_TYPE_TIME = 1;
		public const int ACTIVITY_TIME_TYPE_OPEN_SERVER_TIME = 2;
		public const int ACTIVITY_TIME_TYPE_MERGE_SERVER_TIME = 3;
		/// <summary>
		/// PROBABILITY_REFRESH_TYPE_NONE is 3, not 0, so a zero is not a declared refresh type
		/// here.
		/// </summary>
		public const int PROBABILITY_REFRESH_TYPE_TIME = 1;
		public const int PROBABILITY_REFRESH_TYPE_PAY = 2;
		public const int PROBABILITY_REFRESH_TYPE_NONE = 3;
		/// <summary>
		/// The probability shop kinds are numbered 1 and 2 on their own. The cross-server shop, for
		/// example, is 2 here but SHOP_TYPE_CROSS_SERVER_SHOP 9.
		/// </summary>
		public const int PROBABILITY_SHOP_TYPE_CONSTANT_FORBIDDEN_AREA_SHOP = 1;
		public const int PROBABILITY_SHOP_TYPE_CONSTANT_CROSS_SERVER_SHOP = 2;
		/// <summary>
		/// Operate activity types run 1 to 6. REWARD_CONDITON_TYPE_ agrees with them for 1 to 4 but
		/// puts exchange at 5, where this group has mall at 5 and exchange at 6.
		/// </summary>
		public const int OPERATE_ACTIVITY_TYPE_CONTINUE_RECHARGE = 1;
		public const int OPERATE_ACTIVITY_TYPE_CUMULATIVE_RECHARGE = 2;
		public const int OPERATE_ACTIVITY_TYPE_CUMULATIVE_CONSUME = 3;
		public const int OPERATE_ACTIVITY_TYPE_ONLINE = 4;
		public const int OPERATE_ACTIVITY_TYPE_MALL = 5;
		public const int OPERATE_ACTIVITY_TYPE_EXCHANGE = 6;
		/// <summary>
		/// Periods run 1 to 5 from day to permanent. This is the same order as
		/// RECHARGE_CONSUME_ACTIVITY_REWARD_TYPE_CONFIG_ 1 to 5 and the string keys
		/// ACITIVTY_REWARD_TYPE_CONFIG_ "day" to "permanent".
		/// </summary>
		public const int EVERY_TIME_TYPE_DAY = 1;
		public const int EVERY_TIME_TYPE_WEEK = 2;
		public const int EVERY_TIME_TYPE_MONTH = 3;
		public const int EVERY_TIME_TYPE_YEAR = 4;
		public const int EVERY_TIME_TYPE_PERMANENT = 5;
		/// <summary>
		/// Accomplish limits do not follow period length: YEAR is 4, MONTH 5 and WEEK 6, the
		/// reverse of the order in EVERY_TIME_TYPE_. A larger number here does not mean a longer
		/// period.
		/// </summary>
		public const int ACCOMPISH_LIMIT_ENTIRE = 1;
		public const int ACCOMPISH_LIMIT_DAY = 2;
		public const int ACCOMPISH_LIMIT_UNIQUE = 3;
		public const int ACCOMPISH_LIMIT_YEAR = 4;
		public const int ACCOMPISH_LIMIT_MONTH = 5;
		public const int ACCOMPISH_LIMIT_WEEK = 6;
		/// <summary>
		/// Shop types run 1 to 12 without gaps.
		/// </summary>
		public const int SHOP_TYPE_COMMON_SHOP = 1;
		public const int SHOP_TYPE_BIND_GOLD_SHOP = 2;
		public const int SHOP_TYPE_VIP_SHOP = 3;
		public const int SHOP_TYPE_DAILY_CHEAP_SHOP = 4;
		public const int SHOP_TYPE_LIMIT_TIME_SHOP = 5;
		public const int SHOP_TYPE_ARENA_SHOP = 6;
		public const int SHOP_TYPE_HOLIDAY_SHOP = 7;
		public const int SHOP_TYPE_MYSTERIOUS_SHOP = 8;
		public const int SHOP_TYPE_CROSS_SERVER_SHOP = 9;
		public const int SHOP_TYPE_UNACCESS_AREA_SHOP = 10;
		public const int SHOP_TYPE_LEVEL_LIMIT=11;
		public const int SHOP_TYPE_PK = 12;
		/// <summary>
		/// GOD_WEAPON_UP_CONDITION_LV is the only god weapon upgrade condition code declared here.
		/// </summary>
		public const int GOD_WEAPON_UP_CONDITION_LV = 1;
		public const int EQUIP_RAND_ATTR_TYPE_PERCENT = 1;
		public const int EQUIP_RAND_ATTR_TYPE_FIXED = 2;
		public const int DUNGEON_FINISH_CONDITION_KILL_ALL_MON = 1;
		public const int DUNGEON_FINISH_CONDITION_KILL_MON = 2;
		/// <summary>
		/// "lv" is the same string as GUILD_TYPE_LEVEL and INVITE_CONDITION_LV, and "dungeon_star"
		/// is the same as FM_OPEN_WAY_DUNGEON_STAR. Equal strings in different groups compare
		/// equal, so the group has to be known from context.
		/// </summary>
		public const string TRANSFER_CONDITION_LV = "lv";
		public const string TRANSFER_CONDITION_DUNGEON_STAR = "dungeon_star";
		public const string TRANSFER_CONDITION_PASS_DUNGEON = "pass_dungeon";
		/// <summary>
		/// Time types start at 0 for none and run to 5. TIME_TYPE_WEEK2 takes 5, after open-server
		/// 4, rather than sitting next to TIME_TYPE_WEEK 2.
		/// </summary>
		public const int TIME_TYPE_NONE = 0;
		public const int TIME_TYPE_DAY = 1;
		public const int TIME_TYPE_WEEK = 2;
		public const int TIME_TYPE_FIX_TIME = 3;
		public const int TIME_TYPE_OPEN_SERVER = 4;
		public const int TIME_TYPE_WEEK2 = 5;
		/// <summary>
		/// Besides "lv", the guild keys "cur_build_value" and "cur_fund_value" equal the
		/// GUILD_CURRENCY_ strings, while "rank" and "guild_goods" appear only in this group.
		/// </summary>
		public const string GUILD_TYPE_LEVEL = "lv";
		public const string GUILD_TYPE_BUILD_VALUE = "cur_build_value";
		public const string GUILD_TYPE_RANK = "rank";
		public const string GUILD_TYPE_CUR_FUND_VALUE = "cur_fund_value";
		public const string GUILD_TYPE_GUILD_GOODS = "guild_goods";
		public const int MON_TYPE_XIAOGUAI = 1;
		public const int MON_TYPE_JINGYING = 2;
		public const int MON_TYPE_BOSS = 3;
		public const int MON_TYPE_ATTACK_FLAG = 4;
		public const int MON_TYPE_DEFEND_FLAG = 5;
		/// <summary>
		/// Output types reuse the career values 100 and 200, so an output code and a career code
		/// can hold the same number.
		/// </summary>
		public const int OUTPUT_TYPE_PHYSICS_ATTACK = 100;
		public const int OUTPUT_TYPE_MAGIC_ATTACK = 200;
		/// <summary>
		/// AI state 0 is walk, so an int field left at its C# default of 0 reads as AI_STATE_WALK.
		/// </summary>
		public const int AI_STATE_WALK = 0;
		public const int AI_STATE_XUNLUO = 1;
		public const int AI_STATE_TRACE = 2;
		public const int AI_STATE_FIGHT = 3;
		public const string ATTACK_ORDER_RANDOM = "random";
		public const string ATTACK_ORDER_MAXHATE = "maxhate";
		public const string ATTACK_ORDER_MAXDAMAGE = "maxdamage";
		public const string ATTACK_ORDER_LASTATTACK = "lastattack";
		/// <summary>
		/// Vest keys are exact lower-case strings. "damage" and "damage_3" differ only by the
		/// suffix, so only an exact comparison separates them. VEST_TYPE_ALL's "all" is also
		/// LIVENESS_DATA_CONDS_ALL.
		/// </summary>
		public const string VEST_TYPE_ALL = "all";
		public const string VEST_TYPE_DEAL = "deal";
		public const string VEST_TYPE_LASTHIT = "lasthit";
		public const string VEST_TYPE_HATE = "hate";
		public const string VEST_TYPE_DAMAGE = "damage";
		public const string VEST_TYPE_DAMAGE_3 = "damage_3";
		/// <summary>
		/// Skill type 0 is common, so an int left at its default 0 reads as SKILL_TYPE_COMMON.
		/// </summary>
		public const int SKILL_TYPE_COMMON = 0;
		public const int SKILL_TYPE_ACTIVE = 1;
		public const int SKILL_TYPE_PASSIVE = 2;
		/// <summary>
		/// Skill targets are banded by tens: 0 for all, 1 to 5 for friendly targets, 10 for tile,
		/// 11 to 14 for enemy targets, and 20 for neutral. A band test such as target &gt;= 11
		/// &amp;&amp; target &lt;= 14 accepts SKILL_TARGET_ENEMY_PLAYER (12) and rejects
		/// SKILL_TARGET_TILE (10). Player, monster and pet sit 9 apart on the two sides: 3 and 12,
		/// 4 and 13, 5 and 14.
		/// </summary>
		public const int SKILL_TARGET_ALL = 0;
		public const int SKILL_TARGET_FRIEND = 1;
		public const int SKILL_TARGET_FRIEND_ME = 2;
		public const int SKILL_TARGET_FRIEND_PLAYER = 3;
		public const int SKILL_TARGET_FRIEND_MONSTER = 4;
		public const int SKILL_TARGET_FRIEND_PET = 5;
		public const int SKILL_TARGET_TILE = 10;
		public const int SKILL_TARGET_ENEMY = 11;
		public const int SKILL_TARGET_ENEMY_PLAYER = 12;
		public const int SKILL_TARGET_ENEMY_MONSTER = 13;
		public const int SKILL_TARGET_ENEMY_PET = 14;
		public const int SKILL_TARGET_NEUTRAL = 20;
		/// <summary>
		/// Skill ranges run 1 to 7. MIDDLE_RANGE is 7, after BIG_RANGE 6, so the codes do not sort
		/// little, middle, big by size.
		/// </summary>
		public const int SKILL_RANGE_SINGLE = 1;
		public const int SKILL_RANGE_BEHIND = 2;
		public const int SKILL_RANGE_SECTOR = 3;
		public const int SKILL_RANGE_CIRCLE = 4;
		public const int SKILL_RANGE_LITTLE_RANGE = 5;
		public const int SKILL_RANGE_BIG_RANGE = 6;
		public const int SKILL_RANGE_MIDDLE_RANGE = 7;
		/// <summary>
		/// Buff gain type 0 is ADD, so a default 0 reads as a gain. SUB is 1 and NORMAL is 2.
		/// </summary>
		public const int BUFF_GAIN_TYPE_ADD = 0;
		public const int BUFF_GAIN_TYPE_SUB = 1;
		public const int BUFF_GAIN_TYPE_NORMAL = 2;
		/// <summary>
		/// Buff validity codes are 1 for time, 2 for count and 3 for always. No code here is 0.
		/// </summary>
		public const int BUFF_VALID_TYPE_TIME = 1;
		public const int BUFF_VALID_TYPE_COUNT = 2;
		public const int BUFF_VALID_TYPE_ALWAYS = 3;
		public const string BUFF_FIELD_ID = "id";
		public const string BUFF_FIELD_TYPE = "type";
		public const string VALID_COND_KEY_CURHP = "curhp";
		public const string VALID_COND_KEY_MAXHP = "maxhp";
		public const string VALID_COND_KEY_SCENE_TYPE = "scene_type";
		public const string VALID_COND_KEY_HP_MP_NOT_FULL = "hp_mp_not_full";
		/// <summary>
		/// Buff show type 0 is unshown, so a default 0 means the buff is not displayed.
		/// </summary>
		public const int BUFF_SHOW_TYPE_UNSHOW = 0;
		public const int BUFF_SHOW_TYPE_ALL_SHOW = 1;
		public const int BUFF_SHOW_TYPE_CENTER_SHOW = 2;
		/// <summary>
		/// Goods validity condition keys run 1 to 7. VIP is 1 both here and in VLAID_CONDS_KEY_VIP,
		/// but the level keys of the other validity groups do not agree with each other.
		/// </summary>
		public const int GOODS_VALID_CONDS_KEY_VIP = 1;
		public const int GOODS_VALID_CONDS_KEY_BUFF = 2;
		public const int GOODS_VALID_CONDS_KEY_DAY_COUNT = 3;
		public const int GOODS_VALID_CONDS_KEY_HONOR = 4;
		public const int GOODS_VALID_CONDS_KEY_STA = 5;
		public const int GOODS_VALID_CONDS_KEY_CURSE = 6;
		public const int GOODS_VALID_CONDS_KEY_PK_VALUE = 7;
		/// <summary>
		/// Task types run 1 to 4.
		/// </summary>
		public const int TASK_TYPE_MAIN = 1;
		public const int TASK_TYPE_DAY = 2;
		public const int TASK_TYPE_GUILD = 3;
		public const int TASK_TYPE_BRANCH = 4;
		/// <summary>
		/// Task states start at 0 for none, then step through accepted 1, finished 2 and ended 3.
		/// TASK_STATE_CANT_ACCESS is 4, after the end state, so state &gt; TASK_STATE_FINISH is
		/// true both for ended tasks and for tasks that cannot be accepted.
		/// </summary>
		public const int TASK_STATE_NONE = 0;
		public const int TASK_STATE_ACCESS = 1;
		public const int TASK_STATE_FINISH = 2;
		public const int TASK_STATE_END = 3;
		public const int TASK_STATE_CANT_ACCESS = 4;
		/// <summary>
		/// Access and delivery ways share the strings "auto", "npc" and "panel", so
		/// TASK_ACCESS_WAY_NPC == TASK_DELIVERY_WAY_NPC. A way string alone does not tell which of
		/// the two settings it came from.
		/// </summary>
		public const string TASK_ACCESS_WAY_AUTO = "auto";
		public const string TASK_ACCESS_WAY_NPC = "npc";
		public const string TASK_ACCESS_WAY_PANEL = "panel";
		public const string TASK_DELIVERY_WAY_AUTO = "auto";
		public const string TASK_DELIVERY_WAY_NPC = "npc";
		public const string TASK_DELIVERY_WAY_PANEL = "panel";
		/// <summary>
		/// Task target types fill 1 to 50 without gaps, so the next free value is 51.
		/// </summary>
		public const int TARGET_TYPE_OBTAIN_GOODS = 1;
		public const int TARGET_TYPE_TALK_NPC = 2;
		public const int TARGET_TYPE_MONSTER = 3;
		public const int TARGET_TYPE_COLLECTION = 4;
		public const int TARGET_TYPE_FINISH_DUNGEON = 5;
		public const int TARGET_TYPE_DONATE_COUNT = 6;
		public const int TARGET_TYPE_DONATE_NUMBER = 7;
		public const int TARGET_TYPE_MOUNT_UPLEVEL = 8;
		public const int TARGET_TYPE_WING_UPLEVEL = 9;
		public const int TARGET_TYPE_EQUIP_STRENGTHEN = 10;
		public const int TARGET_TYPE_STONE_UPLEVEL = 11;
		public const int TARGET_TYPE_MERIDIANS_UNDERSTAND = 12;
		public const int TARGET_TYPE_SKILL_UPLEVEL = 13;
		public const int TARGET_TYPE_GOODS_COMPOSE = 14;
		public const int TARGET_TYPE_WING_INIT = 15;
		public const int TARGET_TYPE_DUNGEON_1 = 16;
		public const int TARGET_TYPE_DUNGEON_2 = 17;
		public const int TARGET_TYPE_DUNGEON_3 = 18;
		public const int TARGET_TYPE_CHONGLOU_LAYER = 19;
		public const int TARGET_TYPE_TREASURE = 20;
		public const int TARGET_TYPE_MALL_BUY = 21;
		public const int TARGET_TYPE_SHOP_BUY = 22;
		public const int TARGET_TYPE_SKILL_UPGRADE_LEVEL = 23;
		public const int TARGET_TYPE_SKILL_UPGRADE_STAGE = 24;
		public const int TARGET_TYPE_EQUIP_DECOMPOSE = 25;
		public const int TARGET_TYPE_EQUIP_GRADUALE = 26;
		public const int TARGET_TYPE_MYSTERIOUS_SHOP_BUY = 27;
		public const int TARGET_TYPE_KILL_MONSTER_IN_SCENE = 28;
		public const int TARGET_TYPE_EQUIP_GRADUALE_BY_NUM = 29;
		public const int TARGET_TYPE_COMPOSE_EQUIP = 30;
		public const int TARGET_TYPE_MOUNT_UPSTAGE_EX = 31;
		public const int TARGET_TYPE_MOUNT_UPLEVEL_EX = 32;
		public const int TARGET_TYPE_EQUIP_STRENGTHEN_MORE = 33;
		public const int TARGET_TYPE_ACTIVE_EQUIP_SUIT_STRENGTHEN = 34;
		public const int TARGET_TYPE_CAPTURE_EXP_DUNGEON = 35;
		public const int TARGET_TYPE_ROB_EXP_DUNGEON = 36;
		public const int TARGET_TYPE_SKILL_LEVEL_MORE = 37;
		public const int TARGET_TYPE_SKILL_STAGE_MORE = 38;
		public const int TARGET_TYPE_REFRESH_MYSTERIOUS_SHOP = 39;
		public const int TARGET_TYPE_KILL_MONSTER_IN_SCENE_TYPE = 40;
		public const int TARGET_TYPE_AUCTION_MORE = 41;
		public const int TARGET_TYPE_CLASH_CHANLLEGE = 42;
		public const int TARGET_TYPE_CLASH_VICTORY = 43;
		public const int TARGET_TYPE_CLASH_WINNING_STREAK = 44;
		public const int TARGET_TYPE_ACTIVE_TITLE = 45;
		public const int TARGET_TYPE_WING_INIT_MORE = 46;
		public const int TARGET_TYPE_STONE_STATE_MORE = 47;
		public const int TARGET_TYPE_STONE_LEVEL_MORE = 48;
		public const int TARGET_TYPE_UPGRADE_GOD_ARMOR = 49;
		public const int TARGET_TYPE_UPGRADE_GOD_WEAPON = 50;
		/// <summary>
		/// The end event "open_task" is the same string as FM_OPEN_WAY_OPEN_TASK.
		/// </summary>
		public const string TASK_END_EVENTS_EVENT_OPEN_FUNCTION = "open_function";
		public const string TASK_END_EVENTS_EVENT_OPEN_TASK = "open_task";
		public const string TASK_REWARD_GUILD_TYPE_CUR_FUND_VALUE = "cur_fund_value";
		public const string TASK_REWARD_GUILD_TYPE_CUR_BUILD_VALUE = "cur_build_value";
		/// <summary>
		/// Liveness conditions are "single" and "all", and "all" is also VEST_TYPE_ALL.
		/// </summary>
		public const string LIVENESS_DATA_CONDS_SINGLE = "single";
		public const string LIVENESS_DATA_CONDS_ALL = "all";
		/// <summary>
		/// Four groups number the same comparisons differently. The value 4 means LT in
		/// CONTRAST_OPERATOR_, GE in CONDITION_RANGE_, LT in REWARD_CONDS_TYPE_ and GE in
		/// REWARD_CONDITION_RANGE_. GT is 1, 3, 3 and 2 across the same groups. A stored code must
		/// be read with the constants of the group it was written under.
		/// </summary>
		public const int CONDITION_RANGE_INTEVAL = 1;
		public const int CONDITION_RANGE_NUMERICAL_VALUE = 2;
		public const int CONDITION_RANGE_GT = 3;
		public const int CONDITION_RANGE_GE = 4;
		public const int CONDITION_RANGE_LT = 5;
		public const int CONDITION_RANGE_LE = 6;
		/// <summary>
		/// Player condition level 1 and power 2 carry the same values as CONDITION_TYPE_LEVEL and
		/// CONDITION_TYPE_POWER.
		/// </summary>
		public const int PLAYER_CONDITION_LV = 1;
		public const int PLAYER_CONDITION_POWER = 2;
		public const int WAKAN_COND_WAKAN_VALUE = 1;
		public const int WAKAN_COND_WAKAN_LEVEL = 2;
		public const int WAKAN_COND_PLAYER_LEVEL = 3;
		public const int WAKAN_COND_PLAYER_COIN = 4;
		/// <summary>
		/// Tip types run 1 to 7. Horn is TIPS_TYPE_HORN 7 but CHAT_TYPE_HORN 10, so tip and chat
		/// codes are not interchangeable.
		/// </summary>
		public const int TIPS_TYPE_NORMAL = 1;
		public const int TIPS_TYPE_MAREEN = 2;
		public const int TIPS_TYPE_GET_ITEM = 3;
		public const int TIPS_TYPE_TASK_PROCESS = 4;
		public const int TIPS_TYPE_SYSTEM_HINT = 5;
		public const int TIPS_TYPE_CHAT = 6;
		public const int TIPS_TYPE_HORN = 7;
		public const int BROADCAST_RANGE_PERSONAL = 1;
		public const int BROADCAST_RANGE_SERVER = 2;
		public const int BROADCAST_RANGE_SCENE = 3;
		public const int BROADCAST_RANGE_GUILD = 4;
		/// <summary>
		/// Chat channels run 1 to 12 without gaps. Guild is channel 2 but BROADCAST_RANGE_GUILD 4,
		/// and 2 in the broadcast group means the whole server.
		/// </summary>
		public const int CHAT_TYPE_WORLD = 1;
		public const int CHAT_TYPE_GUILD = 2;
		public const int CHAT_TYPE_TEAM = 3;
		public const int CHAT_TYPE_PRIVATE = 4;
		public const int CHAT_TYPE_SYSTEM = 5;
		public const int CHAT_TYPE_EVENT = 6;
		public const int CHAT_TYPE_TIP = 7;
		public const int CHAT_TYPE_WARNING = 8;
		public const int CHAT_TYPE_MESSAGE = 9;
		public const int CHAT_TYPE_HORN = 10;
		public const int CHAT_TYPE_BLESS = 11;
		public const int CHAT_TYPE_SCENE = 12;
		/// <summary>
		/// Burst colours start at 1, while GOODS_COLOR_ starts at 0, so white is 1 here and 0 in
		/// the goods colour group.
		/// </summary>
		public const int BURST_COLOR_WHITE = 1;
		public const int BURST_COLOR_YELLOW = 2;
		public const int BURST_COLOR_RED = 3;
		/// <summary>
		/// The level key depends on its group: VLAID_CONDS_KEY_LEVEL is 2, while
		/// VALID_CONDS_KEY_LEVEL and PROBABILITY_VALID_CONDS_KEY_LEVEL are 1.
		/// </summary>
		public const int VLAID_CONDS_KEY_VIP = 1;
		public const int VLAID_CONDS_KEY_LEVEL = 2;
		public const int VLAID_CONDS_KEY_CLASH_RANK = 3;
		/// <summary>
		/// "first_recharge" and "first_recharge_get_reward" share a prefix, so a prefix match on
		/// "first_recharge" would catch both, and only exact comparison tells them apart.
		/// "open_task" and "dungeon_star" also appear in other groups.
		/// </summary>
		public const string FM_OPEN_WAY_FIRST_RECHARGE = "first_recharge";
		public const string FM_OPEN_WAY_GET_WING = "get_wing";
		public const string FM_OPEN_WAY_UP_LV = "up_lv";
		public const string FM_OPEN_WAY_FINISH_TASK = "finish_task";
		public const string FM_OPEN_WAY_OPEN_TASK = "open_task";
		public const string FM_OPEN_WAY_DELIVERY_TASK = "delivery_task";
		public const string FM_OPEN_WAY_ACCESS_TASK = "access_task";
		public const string FM_OPEN_WAY_FIRST_ENTER_DUNGEON = "first_enter_dungeon";
		public const string FM_OPEN_WAY_FIRST_ACCOMPLISHED_DUNGEON = "first_accomplished_dungeon";
		public const string FM_OPEN_WAY_DUNGEON_STAR = "dungeon_star";
		public const string FM_OPEN_WAY_FIRST_RECHARGE_GET_REWARD = "first_recharge_get_reward";
		/// <summary>
		/// Activation condition keys run 1 to 6, from hour to fixed time, with no code 0.
		/// </summary>
		public const int ACTIVE_CONDS_KEY_HOUR = 1;
		public const int ACTIVE_CONDS_KEY_DAY = 2;
		public const int ACTIVE_CONDS_KEY_WEEK = 3;
		public const int ACTIVE_CONDS_KEY_MONTH = 4;
		public const int ACTIVE_CONDS_KEY_SERVER_OPEN = 5;
		public const int ACTIVE_CONDS_KEY_FIXED_TIME = 6;
		public const int JOIN_CONDS_KEY_LV = 1;
		/// <summary>
		/// Reward condition kinds put SECTION at 1 and ASSIGN at 2, then the comparisons GT 3, LT
		/// 4, GE 5 and LE 6.
		/// </summary>
		public const int REWARD_CONDS_TYPE_SECTION = 1;
		public const int REWARD_CONDS_TYPE_ASSIGN = 2;
		public const int REWARD_CONDS_TYPE_GT = 3;
		public const int REWARD_CONDS_TYPE_LT = 4;
		public const int REWARD_CONDS_TYPE_GE = 5;
		public const int REWARD_CONDS_TYPE_LE = 6;
		/// <summary>
		/// Each rank attribute is its plain attribute times ten: REWARD_CONDS_ATTR_PLAYER_LV 1
		/// pairs with _PLAYER_LV_RANK 10, and _POWER_LV 6 with _POWER_LV_RANK 60.
		/// REWARD_CONDS_ATTR_CLASH_RANK 70 has no plain partner, because no attribute 7 is
		/// declared.
		/// </summary>
		public const int REWARD_CONDS_ATTR_PLAYER_LV = 1;
		public const int REWARD_CONDS_ATTR_MOUNT_LV = 2;
		public const int REWARD_CONDS_ATTR_SKILL_LV = 3;
		public const int REWARD_CONDS_ATTR_FLOOR_LV = 4;
		public const int REWARD_CONDS_ATTR_WING_LV = 5;
		public const int REWARD_CONDS_ATTR_POWER_LV = 6;
		public const int REWARD_CONDS_ATTR_PLAYER_LV_RANK = 10;
		public const int REWARD_CONDS_ATTR_MOUNT_LV_RANK = 20;
		public const int REWARD_CONDS_ATTR_SKILL_LV_RANK = 30;
		public const int REWARD_CONDS_ATTR_FLOOR_LV_RANK = 40;
		public const int REWARD_CONDS_ATTR_WING_LV_RANK = 50;
		public const int REWARD_CONDS_ATTR_POWER_LV_RANK = 60;
		public const int REWARD_CONDS_ATTR_CLASH_RANK = 70;
		public const int ACTIVE_PROPERTY_ATTR_NONE = 0;
		public const int ACTIVE_PROPERTY_ATTR_STA_BUY_DISCOUNT = 1;
		public const int EVENT_ATTR_TYPE_REFRESH_RANK = 0;
		/// <summary>
		/// Refresh types and rule ways both use 1 and 2. RULE_WAY_ and PROBABILITY_RULE_WAY_ give
		/// day 1 and week 2 in both.
		/// </summary>
		public const int REFRESH_TYPE_TIME = 1;
		public const int REFRESH_TYPE_GOLD = 2;
		public const int RULE_WAY_DAY = 1;
		public const int RULE_WAY_WEEK = 2;
		public const int VALID_CONDS_KEY_LEVEL = 1;
		public const string SUBTYPE_USE_TRIGGER_COND_LEVEL_UP = "level_up";
		public const string SUBTYPE_USE_TRIGGER_COND_GET_ITEM = "get_item";
		public const string SUBTYPE_USE_TAKE_EFFECT_COND_POWER_UP = "power_up";
		public const string SUBTYPE_USE_TAKE_EFFECT_COND_BUFF_COMPARE = "buff_compare";
		public const int RECAST_TYPE_MAIN_LINE_DUNGEON_STAR = 1;
		public const int RECAST_TYPE_MAIN_LINE_DUNGEON = 2;
		/// <summary>
		/// The login reward spree flags are the strings "1" and "0", so they match string data, not
		/// BOOLEAN_TRUE or other int codes.
		/// </summary>
		public const string LOGIN_REWARD_SPREE_1 = "1";
		public const string LOGIN_REWARD_SPREE_0 = "0";
		public const string RULE_TYPE_GOODS = "goods";
		public const string MODULE_TYPE_SCENE_DROP = "scene_drop";
		/// <summary>
		/// A goods limit combines a module (drop 1, lucky 2, package 3) with a scope (personal 1,
		/// global 2). Both groups start at 1.
		/// </summary>
		public const int GOODS_LIMIT_MOD_DROP = 1;
		public const int GOODS_LIMIT_MOD_LUCKY = 2;
		public const int GOODS_LIMIT_MOD_PACKAGE = 3;
		public const int GOODS_LIMIT_TYPE_PERSONAL = 1;
		public const int GOODS_LIMIT_TYPE_GLOBAL = 2;
		public const int ACITIVTY_TYPE_CONFIG_OPEN_SERVER = 1;
		public const int ACITIVTY_TYPE_CONFIG_FIRST_RECHARGE = 2;
		public const int ACITIVTY_TYPE_CONFIG_PERMANENT = 3;
		public const int ACITIVTY_TYPE_CONFIG_RECHARGE = 4;
		public const int ACTIVITY_FINISH_TIPS_CONFIG_TIPS = 1;
		public const int ACTIVITY_FINISH_TIPS_CONFIG_TEXT = 2;
		public const int ACTIVITY_CONDITION_TYPE_CONFIG_LV = 1;
		public const int ACTIVITY_CONDITION_TYPE_CONFIG_NUM = 2;
		public const int ACTIVITY_CONDITION_TYPE_CONFIG_FIRST_RECHARGE = 3;
		public const int ACTIVITY_CONDITION_TYPE_CONFIG_CARD = 4;
		public const int ACTIVITY_CONDITION_TYPE_CONFIG_ACCUMULATION_RECHARGE = 5;
		/// <summary>
		/// The string reward periods "day" to "permanent" line up by position with
		/// RECHARGE_CONSUME_ACTIVITY_REWARD_TYPE_CONFIG_ 1 to 5 and EVERY_TIME_TYPE_ 1 to 5. For
		/// example, "month" is third, and both int groups give month the value 3.
		/// </summary>
		public const string ACITIVTY_REWARD_TYPE_CONFIG_DAY = "day";
		public const string ACITIVTY_REWARD_TYPE_CONFIG_WEEK = "week";
		public const string ACITIVTY_REWARD_TYPE_CONFIG_MONTH = "month";
		public const string ACITIVTY_REWARD_TYPE_CONFIG_YEAR = "year";
		public const string ACITIVTY_REWARD_TYPE_CONFIG_PERMANENT = "permanent";
		/// <summary>
		/// Open-server rank signs 1 to 10 follow the same order as the REWARD_CONDITION_TYPE_ rank
		/// codes 1 to 10 (level, power, arena, mounts, consume, guild, wing, recharge, sarah,
		/// skill), so each sign equals the rank condition type of the same name.
		/// </summary>
		public const int OPEN_SERVER_ACTIVITY_RANK_SIGN_LV = 1;
		public const int OPEN_SERVER_ACTIVITY_RANK_SIGN_POWER = 2;
		public const int OPEN_SERVER_ACTIVITY_RANK_SIGN_ARENA = 3;
		public const int OPEN_SERVER_ACTIVITY_RANK_SIGN_MOUNTS = 4;
		public const int OPEN_SERVER_ACTIVITY_RANK_SIGN_CONSUME = 5;
		public const int OPEN_SERVER_ACTIVITY_RANK_SIGN_GUILD = 6;
		public const int OPEN_SERVER_ACTIVITY_RANK_SIGN_WING = 7;
		public const int OPEN_SERVER_ACTIVITY_RANK_SIGN_RECHARGE = 8;
		public const int OPEN_SERVER_ACTIVITY_RANK_SIGN_SARAH = 9;
		public const int OPEN_SERVER_ACTIVITY_RANK_SIGN_SKILL = 10;
		/// <summary>
		/// These range codes put INTEVEL at 1, then GT 2, LT 3, GE 4 and LE 5. Unlike
		/// REWARD_CONDS_TYPE_, this group has no assign code.
		/// </summary>
		public const int REWARD_CONDITION_RANGE_INTEVEL = 1;
		public const int REWARD_CONDITION_RANGE_GT = 2;
		public const int REWARD_CONDITION_RANGE_LT = 3;
		public const int REWARD_CONDITION_RANGE_GE = 4;
		public const int REWARD_CONDITION_RANGE_LE = 5;
		public const int REWARD_CONDITION_TYPE_LV_RANK = 1;
		public const int REWARD_CONDITION_TYPE_POWER_RANK = 2;
		public const int REWARD_CONDITION_TYPE_ARENA_RANK = 3;
		public const int REWARD_CONDITION_TYPE_MOUNTS_RANK = 4;
		public const int REWARD_CONDITION_TYPE_CONSUME_RANK = 5;
		public const int REWARD_CONDITION_TYPE_GUILD_RANK = 6;
		public const int REWARD_CONDITION_TYPE_WING_RANK = 7;
		public const int REWARD_CONDITION_TYPE_RECHARGE_RANK = 8;
		public const int REWARD_CONDITION_TYPE_SARAH_RANK = 9;
		public const int REWARD_CONDITION_TYPE_SKILL_RANK = 10;
		/// <summary>
		/// Each plain condition type is its rank type plus ten: REWARD_CONDITION_TYPE_WING_RANK 7
		/// pairs with REWARD_CONDITION_TYPE_WING 17, and SKILL_RANK 10 with SKILL 20.
		/// </summary>
		public const int REWARD_CONDITION_TYPE_LV = 11;
		public const int REWARD_CONDITION_TYPE_POWER = 12;
		public const int REWARD_CONDITION_TYPE_ARENA = 13;
		public const int REWARD_CONDITION_TYPE_MOUNTS = 14;
		public const int REWARD_CONDITION_TYPE_CONSUME = 15;
		public const int REWARD_CONDITION_TYPE_GUILD = 16;
		public const int REWARD_CONDITION_TYPE_WING = 17;
		public const int REWARD_CONDITION_TYPE_RECHARGE = 18;
		public const int REWARD_CONDITION_TYPE_SARAH = 19;
		public const int REWARD_CONDITION_TYPE_SKILL = 20;
		/// <summary>
		/// Values 21 and 22 extend the group past the rank/plain pairs and have no rank
		/// counterpart.
		/// </summary>
		public const int REWARD_CONDITION_TYPE_MOUNTS_LV = 21;
		public const int REWARD_CONDITION_TYPE_WING_POWER = 22;
		public const int GROW_GIFT_TYPE_UP_LEVEL = 1;
		public const int GROW_GIFT_TYPE_MAIN_LINE = 2;
		public const int GROW_GIFT_TYPE_STREN_COMBO = 3;
		public const int GROW_GIFT_TYPE_SUIT = 4;
		public const int GROW_GIFT_TYPE_GUILD_LEVEL = 5;
		public const int GROW_GIFT_COND_TYPE_LEVEL = 1;
		public const int GROW_GIFT_COND_TYPE_MAIN_LINE_STAR = 2;
		public const int GROW_GIFT_COND_TYPE_STREN_COMBO = 3;
		public const int GROW_GIFT_COND_TYPE_SUIT = 4;
		public const int GROW_GIFT_COND_TYPE_GUILD_LEVEL = 5;
		public const string SCENE_FUNCTION_MAIN_DUN = "main_dun";
		public const string SCENE_FUNCTION_LEAVE_DUN = "leave_dun";
		public const string SCENE_FUNCTION_FIND_STATUES = "find_statues";
		public const int RECHARGE_CONSUME_ACTIVITY_REWARD_TYPE_CONFIG_DAY = 1;
		public const int RECHARGE_CONSUME_ACTIVITY_REWARD_TYPE_CONFIG_WEEK = 2;
		public const int RECHARGE_CONSUME_ACTIVITY_REWARD_TYPE_CONFIG_MONTH = 3;
		public const int RECHARGE_CONSUME_ACTIVITY_REWARD_TYPE_CONFIG_YEAR = 4;
		public const int RECHARGE_CONSUME_ACTIVITY_REWARD_TYPE_CONFIG_PERMANENT = 5;
		/// <summary>
		/// The invite keys "fighting", "mon_fighting", "win_fighting", "equ_fighting" and
		/// "skill_fighting" share a suffix, so only exact comparison tells "fighting" apart from
		/// the others.
		/// </summary>
		public const string INVITE_CONDITION_LV = "lv";
		public const string INVITE_CONDITION_VIP = "vip";
		public const string INVITE_CONDITION_FIGHTING = "fighting";
		public const string INVITE_CONDITION_MON_FIGHTING = "mon_fighting";
		public const string INVITE_CONDITION_WIN_FIGHTING = "win_fighting";
		public const string INVITE_CONDITION_EQU_FIGHTING = "equ_fighting";
		public const string INVITE_CONDITION_SKILL_FIGHTING = "skill_fighting";
		public const string INVITE_CONDITION_STAR_NUM = "star_num";
		public const string INVITE_CONDITION_DUNGEON_CHONGLOU = "dungeon_chonglou";
		






		
		public const int WHEEL_LUCKY_COST_CONFIG_TOKEN = 1;
		public const int WHEEL_LUCKY_COST_CONFIG_INTEGRAL = 2;
		public const int GEMSTONE_COLUMN_OPEN_KEY_LEVEL = 1;
		public const int PROBABILITY_RULE_WAY_DAY = 1;
		public const int PROBABILITY_RULE_WAY_WEEK = 2;
		public const int PROBABILITY_VALID_CONDS_KEY_LEVEL = 1;
		/// <summary>
		/// These activity type codes continue across differently named constants.
		/// MOUNT_ACTIVITY_TYPE_PRACTICE is 1, _COMPOSE 2, KILL_BOSS_ACTIVITY_TYPE_KILL_BOSS 3 and
		/// WING_PRATICE_ACTIVITY_TYPE_WING_PRATICE 4, so together they form one run from 1 to 4
		/// with no repeats.
		/// </summary>
		public const int MOUNT_ACTIVITY_TYPE_PRACTICE = 1;
		public const int MOUNT_ACTIVITY_TYPE_COMPOSE = 2;
		public const int KILL_BOSS_ACTIVITY_TYPE_KILL_BOSS = 3;
		public const int WING_PRATICE_ACTIVITY_TYPE_WING_PRATICE = 4;
		public const int FEEDBACK_ACTIVITY_NAME_WING_PRATICE = 1;
		public const int FEEDBACK_ACTIVITY_NAME_GEMSTONE_COMPOSE = 2;
		public const int REWARD_CONDITON_TYPE_CONTINUE_RECHARGE = 1;
		public const int REWARD_CONDITON_TYPE_CUMULATIVE_RECHARGE = 2;
		public const int REWARD_CONDITON_TYPE_CUMULATIVE_CONSUME = 3;
		public const int REWARD_CONDITON_TYPE_ONLINE = 4;
		public const int REWARD_CONDITON_TYPE_EXCHANGE = 5;
		public const int CROSS_FIGHT_TYPE_40 = 1;
		public const int CROSS_FIGHT_TYPE_60 = 2;

		
		/// <summary>
		/// Time activity types 1 to 10 and their subtypes 1 to 17 are separate runs, and a subtype
		/// value does not encode its type. For example, TIME_ACTIVITY_SUBTYPE_BREAK_EGG is 15 while
		/// TIME_ACTIVITY_TYPE_BREAK_EGG is 8.
		/// </summary>
		public const int TIME_ACTIVITY_TYPE_GUILD							= 1;
		public const int TIME_ACTIVITY_TYPE_INVEST							= 2;
		public const int TIME_ACTIVITY_TYPE_RECHARGE						= 3;
		public const int TIME_ACTIVITY_TYPE_MERGE_SERVER					= 4;
		public const int TIME_ACTIVITY_TYPE_GOD_ARMOR						= 5;
		public const int TIME_ACTIVITY_TYPE_GOD_WEAPON						= 6;
		public const int TIME_ACTIVITY_TYPE_MOUNT_SOUL						= 7;
		public const int TIME_ACTIVITY_TYPE_BREAK_EGG						= 8;
		public const int TIME_ACTIVITY_TYPE_PEOPLE_BUY						= 9;
		public const int TIME_ACTIVITY_TYPE_STONE_UP_LEVEL					= 10;


		/// <summary>
		/// Subtypes with GUILD in their names take 1 and 4 to 7. The god armor, god weapon and
		/// mount soul subtypes come in rank/times pairs: 9 and 10, 11 and 12, 13 and 14.
		/// </summary>
		public const int TIME_ACTIVITY_SUBTYPE_GUILD_HONOR					=1;
		public const int TIME_ACTIVITY_SUBTYPE_INVEST						=2;
		public const int TIME_ACTIVITY_SUBTYPE_WEEK_RECHARGE				=3;
		public const int TIME_ACTIVITY_SUBTYPE_GUILD_KILL_BOOS				=4;
		public const int TIME_ACTIVITY_SUBTYPE_GUILD_BOSS					=5;
		public const int TIME_ACTIVITY_SUBTYPE_GUILD_RANK					=6;
		public const int TIME_ACTIVITY_SUBTYPE_GUILD_POWER					=7;
		public const int TIME_ACTIVITY_SUBTYPE_GONGCHENG					=8;
		public const int TIME_ACTIVITY_SUBTYPE_GOD_ARMOR_TIMES_RANK			=9;
		public const int TIME_ACTIVITY_SUBTYPE_GOD_ARMOR_TIMES				=10;
		public const int TIME_ACTIVITY_SUBTYPE_GOD_WEAPON_TIMES_RANK		=11;
		public const int TIME_ACTIVITY_SUBTYPE_GOD_WEAPON_TIMES				=12;
		public const int TIME_ACTIVITY_SUBTYPE_MOUNT_SOUL_TIMES_RANK		=13;
		public const int TIME_ACTIVITY_SUBTYPE_MOUNT_SOUL_TIMES				=14;
		public const int TIME_ACTIVITY_SUBTYPE_BREAK_EGG					=15;
		public const int TIME_ACTIVITY_SUBTYPE_PEOPLE_BUY					=16;
		public const int TIME_ACTIVITY_SUBTYPE_STONE_UP_LEVEL				=17;


		public const int TIME_ACTIVITY_REWARD_WAY_MAIL=1;
		public const int TIME_ACTIVITY_REWARD_WAY_OWN_GET=2;
		public const int TIME_ACTIVITY_REWARD_WAY_AUTO=3;
		
		//自己公会榜单
		public const int TIME_ACTIVITY_WAY_GUILD=1;
		//公会排行类榜单
		public const int TIME_ACTIVITY_WAY_GUILD_RANK=2;
		//自己个人榜单
		public const int TIME_ACTIVITY_WAY_PERSONAL=3;
		//个人排行榜
		public const int TIME_ACTIVITY_WAY_PERSONAL_RANK=4;
		
		
		/// <summary>
		/// Reward types 1 to 11 name specific rewards, and RANK 12 and VALUE 13 follow them.
		/// </summary>
		public const int TIME_ACTIVITY_REWARD_TYPE_GUILD_HONOR=1;
		public const int TIME_ACTIVITY_REWARD_TYPE_INVEST_AMOUNT=2;
		public const int TIME_ACTIVITY_REWARD_TYPE_WEEK_RECHARGE=3;
		public const int TIME_ACTIVITY_REWARD_TYPE_GUILD_KILL_BOOS=4;
		public const int TIME_ACTIVITY_REWARD_TYPE_GUILD_BOSS=5;
		public const int TIME_ACTIVITY_REWARD_TYPE_GUILD_RANK=6;
		public const int TIME_ACTIVITY_REWARD_TYPE_GUILD_HONOR_RANK=7;
		public const int TIME_ACTIVITY_REWARD_TYPE_GUILD_POWER_RANK=8;
		public const int TIME_ACTIVITY_REWARD_TYPE_CITY_MASTER=9;
		public const int TIME_ACTIVITY_REWARD_TYPE_CITY_MEMBER=10;
		public const int TIME_ACTIVITY_REWARD_TYPE_GONGCHENG_JOIN=11;
		
		
		public const int TIME_ACTIVITY_REWARD_TYPE_RANK=12;
		public const int TIME_ACTIVITY_REWARD_TYPE_VALUE=13;

		public const int FIND_BACK_MODULE_MAIN_LINE = 1;
		public const int FIND_BACK_MODULE_BOSS = 2;
		public const int FIND_BACK_MODULE_CHONGLOU = 3;
		public const int FIND_BACK_MODULE_CLASH = 4;
		public const int FIND_BACK_MODULE_OFF_LINE = 5;
		public const int FIND_BACK_MODULE_LIVENESS = 6;
		public const int FIND_BACK_MODULE_DAILY_TASK = 7;
		

		/// <summary>
		/// Shop purchase keys all start at 1. LIMIT_NUM_BUY_KEY_UNLIMIT is 4, not 0, so "unlimited"
		/// is an explicit code in the middle of the limit run.
		/// </summary>
		public const int SHOP_BUY_COND_KEY_LV = 1;
		public const int SHOP_BUY_COND_KEY_VIP = 2;
		public const int SHOP_BUY_COND_KEY_GUILD_LV = 3;
		public const int LIMIT_NUM_BUY_KEY_DAY = 1;
		public const int LIMIT_NUM_BUY_KEY_WEEK = 2;
		public const int LIMIT_NUM_BUY_KEY_SALE = 3;
		public const int LIMIT_NUM_BUY_KEY_UNLIMIT = 4;
		public const int LIMIT_NUM_BUY_KEY_REFRESH = 5;
		/// <summary>
		/// Show-time keys run 1 to 6 and end with PERMANENT 6. Open and merge server are 3 and 4
		/// here, against 2 and 3 in ACTIVITY_TIME_TYPE_.
		/// </summary>
		public const int SHOP_SHOW_TIME_KEY_DAY = 1;
		public const int SHOP_SHOW_TIME_KEY_WEEK = 2;
		public const int SHOP_SHOW_TIME_KEY_OPEN_SERVER = 3;
		public const int SHOP_SHOW_TIME_KEY_MERGER_SERVER = 4;
		public const int SHOP_SHOW_TIME_KEY_TIME = 5;
		public const int SHOP_SHOW_TIME_KEY_PERMANENT = 6;
		
		//拍卖行可拍卖的物品
		public const int AUCTION_TYPE_ALL					=0;		//全部
		/// <summary>
		/// Auction type 0 is the "all" filter, and 1 to 17 follow without gaps.
		/// </summary>
		public const int AUCTION_TYPE_GMSTONE				=1;		//宝石
		public const int AUCTION_TYPE_WING_MOUNT			=2;		//翅膀坐骑
		public const int AUCTION_TYPE_SKILL					=3;		//技能
		public const int AUCTION_TYPE_WEAPON				=4;		//武器
		public const int AUCTION_TYPE_CLOTHES				=5;		//衣服
		public const int AUCTION_TYPE_RING					=6;		//戒指
		public const int AUCTION_TYPE_BRACELET				=7;		//手镯栏物品
		public const int AUCTION_TYPE_HAT					=8;		//头盔栏物品
		public const int AUCTION_TYPE_NECKLACE				=9;		//项链栏物品
		public const int AUCTION_TYPE_MEDAL					=10;	//勋章栏物品
		public const int AUCTION_TYPE_OTHER					=11;	//其他
		public const int AUCTION_TYPE_MAGE					=12;	//法师修炼秘籍
		public const int AUCTION_TYPE_WARRIOR				=13;	//战士修炼秘籍
		public const int AUCTION_TYPE_TAOIST				=14;	//道士修炼秘籍	
		public const int AUCTION_TYPE_SPECIAL_RING			=15;	//龙宫戒指
		public const int AUCTION_TYPE_WING					=16;	//翅膀
		public const int AUCTION_TYPE_MOUNT					=17;	//坐骑
		
		
		
		/// <summary>
		/// Auction sub-types run 0 to 35, with 0 for none. The gemstone sub-types 5 to 10 follow
		/// red, green, blue, yellow, purple, colourful, the same order as GOODS_SUBTYPE_ 3101 to
		/// 3106, so for these six sub-type = goods subtype − 3096 (3101 − 3096 = 5).
		/// </summary>
		public const int AUCTION_SUB_TYPE_NONE				=0;		//无
		public const int AUCTION_SUB_TYPE_MAGE				=1;		//法师修炼秘籍
		public const int AUCTION_SUB_TYPE_WARRIOR			=2;		//战士修炼秘籍
		public const int AUCTION_SUB_TYPE_TAOIST			=3;		//道士修炼秘籍
		public const int AUCTION_SUB_TYPE_STONE				=4;		//宝石交换券
		public const int AUCTION_SUB_TYPE_RED_GEMSTONE		=5;		//红色宝石
		public const int AUCTION_SUB_TYPE_GREEN_GEMSTONE	=6;		//绿色宝石
		public const int AUCTION_SUB_TYPE_BLUE_GEMSTONE		=7;		//蓝色宝石
		public const int AUCTION_SUB_TYPE_YELLOW_GEMSTONE   =8;		//黄色宝石
		public const int AUCTION_SUB_TYPE_PURPLE_GEMSTONE	=9;		//紫色宝石
		public const int AUCTION_SUB_TYPE_COLORFUL_GEMSTONE	=10;	//彩色宝石
		public const int AUCTION_SUB_TYPE_STRENG_STONE  	=11;	//强化石
		public const int AUCTION_SUB_TYPE_OTHER_MATERIAL    =12;	//其他材料
		public const int AUCTION_SUB_TYPE_SKILL_EXP			=13;	//技能经验书
		public const int AUCTION_SUB_TYPE_PILL_MOUNT		=14;	//坐骑培养丹
		public const int AUCTION_SUB_TYPE_PILL_MOUNT_SOUL	=15;	//坐骑魂力丹
		public const int AUCTION_SUB_TYPE_FEATHER			=16;	//羽毛
		/// <summary>
		/// The four mount equipment sub-types follow head, body, foot, other, like
		/// GOODS_SUBTYPE_MOUNT_EQUIP_ 1201 to 1204, so for them sub-type = goods subtype − 1184
		/// (1203 − 1184 = 19).
		/// </summary>
		public const int AUCTION_SUB_TYPE_MOUNT_EQUIP_HEAD	=17;	//坐骑装备(头部)
		public const int AUCTION_SUB_TYPE_MOUNT_EQUIP_BODY	=18;	//坐骑装备(体部)
		public const int AUCTION_SUB_TYPE_MOUNT_EQUIP_FOOT	=19;	//坐骑装备（足部）
		public const int AUCTION_SUB_TYPE_MOUNT_EQUIP_OTHER	=20;	//坐骑装备（其他）
		public const int AUCTION_SUB_TYPE_MEDICINE			=21;	//药水
		public const int AUCTION_SUB_TYPE_EXP				=22;	//经验类物品
		public const int AUCTION_SUB_TYPE_OTHER				=23;	//其它
		public const int AUCTION_SUB_TYPE_DRAWING			=24;	//图纸
		public const int AUCTION_SUB_TYPE_SPECIAL_RING		=25;	//龙宫戒指
		/// <summary>
		/// Equipment sub-types 26 to 32 follow the same slot order as AUCTION_TYPE_ 4 to 10, so for
		/// these seven sub-type = type + 22, for example ring 6 + 22 = 28. The special ring does
		/// not follow this rule: it is type 15 and sub-type 25.
		/// </summary>
		public const int AUCTION_SUB_TYPE_WEAPON			=26;	//武器
		public const int AUCTION_SUB_TYPE_CLOTHES			=27;	//衣服	
		public const int AUCTION_SUB_TYPE_RING				=28;	//戒指
		public const int AUCTION_SUB_TYPE_BRACELET			=29;	//手镯栏物品
		public const int AUCTION_SUB_TYPE_HAT				=30;	//头盔栏物品
		public const int AUCTION_SUB_TYPE_NECKLACE			=31;	//项链栏物品
		public const int AUCTION_SUB_TYPE_MEDAL				=32;	//勋章栏物品
		public const int AUCTION_SUB_TYPE_SPECIAL_RING_MATERIAL= 33;//龙宫戒指材料
		public const int AUCTION_SUB_TYPE_MATERIAL			=34;	//材料
		public const int AUCTION_SUB_TYPE_MOUNT_EQUIP		=35;	//坐骑装备
		
		public const int AUCTION_COLUMN_SIGN_NONE			=0;		//不排序
		public const int AUCTION_COLUMN_SIGN_NAME			=1;		//根据名字排序
		public const int AUCTION_COLUMN_SIGN_LEVLE			=2;		//根据等级排序
		public const int AUCTION_COLUMN_SIGN_PRICE			=3;		//根据价格排序
		
		public const int FASHION_TYPE_CLOTHES				=1;		//衣服
		public const int FASHION_TYPE_WEAPON				=2;		//武器
		public const int FASHION_TYPE_HAT					=3;		//帽子
		public const int FASHION_TYPE_SHOES					=4;		//鞋子
		
		/// <summary>
		/// Fashion activation kinds 1 to 4 have their own 1-based numbering, separate from the
		/// fashion slot codes just above, which also run 1 to 4.
		/// </summary>
		public const int FASHION_ACTIVE_LOGIN_DAYS			=1;		//登陆天数激活
		public const int FASHION_ACTIVE_ONLINE_TIME			=2;		//在线时长激活
		public const int FASHION_ACTIVE_GOD_ARMOR			=3;		//神装激活
		public const int FASHION_ACTIVE_VIP					=4;		//VIP激活
		
		
		
	}
}
