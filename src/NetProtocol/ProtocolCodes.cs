// Message codes by the names the callers use. A name stands for the [Cmd] code of its message class
// or the CommandCode of the same name; a request shares the code of its reply. "code unknown":
// nothing in src/ gives the number; a small value below every real code (those start at 4611).

public enum PROTOCOL_MSG
{
	/// <summary>
	/// The same number as C2G_MessageType.C2G_Lucky and G2C_MessageType.G2C_LuckySucced, so any of
	/// these names can be compared with a received 13065.
	/// </summary>
	ID_RoleLuckyReq = 13065,
	ID_RoleGetLoginRewardReq = 13108,
	/// <summary>
	/// A C# enum accepts two members with one value. ToString or Enum.GetName on 44000 returns one
	/// of the two names, and which one is not fixed, so log and look up by number, not by name.
	/// </summary>
	ID_MailListReq = 44000,
	ID_MailListresp = 44000,
	ID_MailMakeReadedResp = 44001,
	ID_MailDeleteResp = 44002,
	ID_MailgetAttachmentResp = 44003,
	ID_MailNotifyInf = 44004,
	/// <summary>
	/// The mall codes run 46000 to 46002, the level sale codes 46010 and 46011, and the shop codes
	/// 46021 to 46026. Every member has an explicit value, so listing 46026 before 46025 changes no
	/// code.
	/// </summary>
	ID_MallList = 46000,
	ID_MallBuy = 46001,
	ID_MallChange = 46002,
	ID_LevelSaleList = 46010,
	ID_LevelSaleBuy = 46011,
	ID_NEW_SHOP_MALL_LIST = 46021,
	ID_NEW_SHOP_REFRESH = 46022,
	ID_NEW_SHOP_MALL_BUY = 46023,
	ID_ALL_SHOP_COM_LIST = 46024,
	ID_ALL_SHOP_REFRESH = 46026,
	ID_ALL_SHOP_BUY = 46025,	// BuyShopGoodsReq
}

namespace GameProtocol
{
	/// <summary>
	/// Kept in the GameProtocol namespace, so code that imports only NetProtocol does not see these
	/// names. The four auction codes run 41020 to 41023, whatever their listing order.
	/// </summary>
	public enum Auction
	{
		AuctionPutOnShelves = 41021,
		AuctionBuy = 41022,
		AuctionPutOffShelves = 41023,
		AuctionGetInfo = 41020,	// AuctionInfoReq (CommandCode.AUCTION_INFO_REQ)
	}
	// a tip id: 201 is the bag-full tip (LuckyPanel)
	public enum ErrorCode
	{
		BagFull = 201,
	}
	public enum Misc
	{
		PlayerInfoUpdate = 13018,	// PlayerChangeAttributeForInt64Resp, the player info update ShopComInfoView hears
	}
}

namespace NetProtocol
{
	/// <summary>
	/// GSProtoType is nested, so callers write ProtoGS.GSProtoType. Each request that shares its
	/// reply's code (13100, 13102, 20000, 20002) is listed twice with one value.
	/// </summary>
	public class ProtoGS
	{
		public enum GSProtoType
		{
			GS_PROTO_ONEPERSON_FB_SPECIAL_RESP = 12604,
			GS_PROTO_CASTLE_ONLINE_REWARD_INFO_REQ = 13100,
			GS_PROTO_CASTLE_ONLINE_REWARD_INFO_RESP = 13100,
			GS_PROTO_CASTLE_WIFI_REWARD_INFO_REQ = 13102,
			GS_PROTO_CASTLE_WIFI_REWARD_INFO_RESP = 13102,
			/// <summary>
			/// 13103 is also Protocol.AS_WifiReward.
			/// </summary>
			GS_PROTO_CASTLE_WIFI_REWARD_GET_SUC_RESP = 13103,
			GS_PROTO_ACTIVITY_DATA_GET_REQ = 20000,
			GS_PROTO_ACTIVITY_DATA_GET_RESP = 20000,
			GS_PROTO_ACTIVITY_DATA_UPDATE_RESP = 20001,
			GS_PROTO_ACTIVITY_CONGIF_GET_REQ = 20002,
			GS_PROTO_ACTIVITY_CONGIF_GET_RESP = 20002,
			GS_PROTO_KILLBOSS_ACTIVITY_RESP = 26021,
		}
	}

	public class ProtocalDefine
	{
		public enum CS
		{
			GUILD_SHOP_BUY = 40050,
		}
	}

	public class ProtocolConstants
	{
		public enum CMD
		{
			MAP_PET_WALK = 12303,
			MAP_USE_SKILL = 14001,
		}
	}

	public enum C2G_MessageType
	{
		/// <summary>
		/// C2G_MessageType and G2C_MessageType hold the same four values, 10002, 13065, 13066 and
		/// 13073, once under request names and once under reply names.
		/// </summary>
		C2G_RandomName = 10002,
		C2G_Lucky = 13065,
		C2G_LuckyChange = 13066,
		C2G_LuckyBinGou = 13073,
	}

	public enum CHATRECEIVE_TAG
	{
		CHAT_RECEIVE_TAG_REQ = 61001,
		CHAT_RECEIVE_TAG_RESP = 61001,
		GM_CMD_REQ = 61002,
		CHAT_HISTORY_REQ = 61003,
		CHAT_HISTORY_RESP = 61003,
		/// <summary>
		/// 61010 carries two names, CHAT_RECEIVE_TAG_SOUND and ChAT_RECEIVE_TAG_REQ_SOUND. Both
		/// compare equal, so a caller may use either.
		/// </summary>
		CHAT_RECEIVE_TAG_SOUND = 61010,
		ChAT_RECEIVE_TAG_REQ_SOUND = 61010,
	}

	public enum Cmd
	{
		kCmdWingPreNewReq = 28004,
	}

	public enum CsCmdID
	{
		/// <summary>
		/// The two codes lie far apart: 32024 among the dungeon codes, and 40055 next to
		/// ProtocalDefine.CS.GUILD_SHOP_BUY (40050).
		/// </summary>
		DUNGEON_GUILD_SINGLE_REWARD_get_REQUEST = 32024,
		DUNGEON_GUILD_GUILD_REWARD_get_REQUEST = 40055,
	}

	public enum ENetProtocol
	{
		/// <summary>
		/// Requests from the 12000s, 13000s and 32000s are mixed here and not in numeric order, so
		/// look a code up by name.
		/// </summary>
		CS_RD_PRACTICE_GET_INFO = 13087,
		/// <summary>
		/// 13090 and 13094 are also ProtoTCP13.PRACTICE_FIGHT_LOC and ProtoTCP13.PRACTICE_ROB_LOC.
		/// </summary>
		CS_PRA_DUNGEON_FIGHT_LOC = 13090,
		CS_RD_DUNGEON_ENTER_BOSSHOME = 32020,
		CS_RD_DUNGEON_FIRST_AWARD = 32019,
		CS_RD_EXPEDITION_BOSS_NUM = 12602,
		CS_RD_PRACTICE_GET_PLAYER_DETAIL = 13088,
		CS_RD_PRACTICE_ROB_LOC = 13094,
		/// <summary>
		/// 32001 is also _Protcls.DungeonEnterResp, and CS_DUNGEON_QUIT (32002) is also
		/// _Protcls.DungeonLeaveResp.
		/// </summary>
		CS_RD_DUNGEON_ENTER = 32001,
		/// <summary>
		/// CS_RD_DUNGEON_ENTER_NEXT and CS_RD_PK_ENTER both hold 32003. The compiler rejects case
		/// labels for both in one switch as duplicates, and a received 32003 cannot tell them
		/// apart.
		/// </summary>
		CS_RD_DUNGEON_ENTER_NEXT = 32003,
		CS_RD_DUNGEON_GOLDGOBLIN_BUYENERGY = 32054,
		CS_RD_DUNGEON_GOLDGOBLIN_CANCEL_ONE = 32059,
		/// <summary>
		/// Two of the gold goblin codes, 32050 and 32054, are also _Protcls.AdventureQueryAllResp
		/// and _Protcls.AdventureBuyEnergyResp.
		/// </summary>
		CS_RD_DUNGEON_GOLDGOBLIN_ENTER = 32053,
		CS_RD_DUNGEON_GOLDGOBLIN_INFO = 32050,
		/// <summary>
		/// 12006 is also _Protcls.GoldenMineEnterResp.
		/// </summary>
		CS_RD_GOLDDIGGERS_CANCEL_ONE = 12006,
		CS_RD_PK_ENTER = 32003,
		CS_RD_DUNGEON_MAINLINE_GET_AWARD = 32005,
		/// <summary>
		/// 32014, 32015, 32016, 32019 and 32020 in this enum equal _Protcls.DungeonBossTimesResp,
		/// DungeonMainLineOneKeyResp, DungeonChonglouBuffResp, DungeonFirstPassAwardResp and
		/// OutdoorLineInfoResp.
		/// </summary>
		CS_RD_DUNGEON_MAINLINE_TRANSFER = 32014,
		CS_RD_DUNGEON_MAINLINE_ONEKEY = 32015,
		CS_RD_DUNGEON_BUFF_ADD = 32016,
		CS_RD_DUNGEON_MAINLINE_RESET = 32025,
		/// <summary>
		/// The values 2, 7 and 9 differ from each other and from every other member, so none of
		/// them collides within ENetProtocol.
		/// </summary>
		CS_DUNGEON_EXPEDTION_BOSS_INFO = 2,	// code unknown
		CS_DUNGEON_QUIT = 32002,
		CS_RD_DUNGEONS_SPECIAL_COMPLETE = 32021,
		CS_RD_DUNGEON_ENTER_START_TRAOTANG = 32012,
		CS_RD_DUNGEON_ENTER_STOP_TRAOTANG = 32013,
		CS_RD_DUNGEON_GET_ALL_INFO = 7,	// code unknown
		CS_RD_DUNGEON_MAINLINE_VIP_RESET = 32017,
		CS_RD_GET_PRACTICE_EXP = 9,	// code unknown
		CS_RD_PLAYER_BUY_ENERGY = 13086,
		CS_RD_PRACTICE_RESET_FIGHT_TIME = 13092,
		CS_RD_PRACTICE_RESET_MAX_TIME = 13093,
	}

	public enum EnumPlayerMessageType
	{
		/// <summary>
		/// C_FASHION_INFO_RESP and C_INITIAL_INFO both hold 23002, which is also
		/// PackageFunctionCode.FUNCTION_FASHION_INFOLIST. 23004 matches FUNCTION_FASHION_HIDDEN.
		/// </summary>
		C_FASHION_INFO_RESP = 23002,
		C_INITIAL_INFO = 23002,
		C_FASHION_HIDDEN_RESP = 23004,
	}

	public enum G2C_MessageType
	{
		G2C_RandomName = 10002,
		G2C_LuckySucced = 13065,
		G2C_LuckyChangeSucceed = 13066,
		G2C_LuckyBinGou = 13073,
	}

	public enum MessageID
	{
		MSG_REWORD_FIND_BACK_REQ = 13307,
		/// <summary>
		/// 13324 is also ProtocolId.OPEN_SERVER_EXP_HANG_STATE_RESP.
		/// </summary>
		MSG_PLAYER_START_HANG_REQ = 13324,
		MSG_GET_BOSSSEARCH_LIST = 13,	// code unknown
	}

	public enum MessageType
	{
		PLAYER_UP_WAKAN_REQ = 13050,
		GET_PLAYER_VIP_REWARD_LIST_REQ = 13071,
		GET_PLAYER_VIP_REWARD_LIST_RESP = 13071,
		CARD_FREE_HORN_TIMES_RESP = 13111,
	}

	public enum MountProtocol
	{
		/// <summary>
		/// Each mount request that shares its reply's code (26000, 26009) has two names. 26014 and
		/// 26015 are also ProtocolCmd.ID_DUOBAOINFO and ProtocolCmd.ID_Stone_ACT. 26020 is the
		/// [Cmd] code of WingActInfoRespCommand.
		/// </summary>
		MountGetReqCode = 26000,
		MountGetRespCode = 26000,
		MountPracticeRespCode = 26004,
		QueryMountSkillRespCode = 26005,
		QueryMountSoulReqCode = 26009,
		QueryMountSoulRespCode = 26009,
		MountSoulUpdateRespCode = 26011,
		QueryMountEquipAttrsRespCode = 26012,
		MountActivityRewardReqCode = 26013,
		MountActivityInfoRespCode = 26014,
		GemstoneActivityInfoRespCode = 26015,
		GemstoneActivityRewardReqCode = 26016,
		KillBossActivityRewardReqCode = 26018,
		WingActRewardReqCode = 26019,
		WingActInfoRespCode = 26020,
	}

	public enum MsgID
	{
		/// <summary>
		/// These codes equal ProtocolId.TIME_ACTIVITY_INFO_RESP (20033),
		/// GUILD_PK_ACTIVITY_INFO_RESP (20040) and TEAMWORK_ACTIVITY_INFO_RESP (20041), and also
		/// _Protcls.TeamworkAct (20041).
		/// </summary>
		TimeActivityInfo_ReqMsgID = 20033,
		GuildPkActivityInfo_ResqMsgID = 20040,
		TeamworkAct_ReqMsgID = 20041,
		TeamworkRewardMsgID = 20042,
	}

	public enum NetProId
	{
		WISHING_LIST_REQ = 16014,
		WISHING_REQ = 16016,
		SEEKING_BLESSINGS_REQ = 16017,
		WISHING_REWARD_REQ = 16018,
		TASK_ACESS_REQ = 42001,
		TASK_ACESS_SERVER = 42001,
		TASK_REWARD_REQ = 42002,
		TASK_REWARD_SERVER = 42002,
		TASK_VIP_BUY_DAY_COUNT_REQ = 42005,
		TASK_VIP_BUY_DAY_COUNT_SERVER = 42005,
		TASK_VIP_FINISH_ALL_TASK_REQ = 42006,
		TASK_VIP_FINISH_ALL_TASK_SERVER = 42006,
		TASK_TARGET_TRANSFER_REQ = 42007,
		TASK_ONE_KEY_REWARD_SERVER = 42008,
		TASK_DIALOG_FINISH_REQ = 42010,
	}

	public enum PackageFunctionCode
	{
		FUNCTION_FASHION_ACTIVE = 23001,
		FUNCTION_FASHION_INFOLIST = 23002,
		FUNCTION_FASHION_DRESS = 23003,
		FUNCTION_FASHION_HIDDEN = 23004,
	}

	public enum ProtType
	{
		/// <summary>
		/// 20022 names both the panel query and its reply. The reward claim, 20023, has no reply
		/// name here.
		/// </summary>
		ONLINE_GET_REWARD_REQ = 20023,
		ONLINE_PANEL_INFO_QUERY_REQ = 20022,
		ONLINE_PANEL_INFO_QUERY_RESP = 20022,
	}

	public enum ProtoMessageCode
	{
		/// <summary>
		/// 12501 is also ProtocolType.CMD_NPC_SYN.
		/// </summary>
		MAP_NPC_TRANSFER_REQ = 12501,
	}

	public enum ProtoTCP13
	{
		PRACTICE_FIGHT_LOC = 13090,
		PRACTICE_ROB_LOC = 13094,
		PRACTICE_RECALL_LOC = 14,	// code unknown
	}

	public enum Protocol
	{
		/// <summary>
		/// Each _REQ/_RESP pair here (15521, 15530, 15531, 22000, 22001) gives one value two names,
		/// and the codes are not in numeric order.
		/// </summary>
		PL_C2G_ChangeScene = 12802,
		AS_OnlineReward = 13101,
		MSG_GOODSSELLGOODS_REQ = 15521,
		MSG_GOODSSELLGOODS_RESP = 15521,
		GOD_WEAPON = 15564,
		GOD_WEAPON_ACTIVE = 15565,
		GOD_WEAPON_PRACTICE_UP = 15566,
		GOD_WEAPON_PRACTICE_REF_ATTR = 15567,
		GOD_WEAPON_PRACTICE_SAVE_ATTR = 15568,
		GOD_WEAPON_PRACTICE_INFO = 15569,
		C_S_ActiveRankDataReq = 20003,
		ACTIVITY_EXCHANGE = 20006,
		GrowGiftInfoResp = 20014,
		AccumulationReq = 20017,	// CommandCode.EXCHANGE_ACCUMULATION_REWARD_REQ, the code of the body its callers send
		GrowGiftReq = 20015,
		AcumulativeConsumeRewardReq = 20026,
		CMSG_GET_WORLD_BOSS_MYSTERIOUS_SHOP_TIMES = 22000,
		SMSG_GET_WORLD_BOSS_MYSTERIOUS_SHOP_TIMES_RESP = 22000,
		CMSG_GET_WORLD_BOSS_MYSTERIOUS_SHOP_LUCKY = 22001,
		SMSG_GET_WORLD_BOSS_MYSTERIOUS_SHOP_LUCKY_RESP = 22001,
		SMSG_REFRESH_WORLD_BOSS_MYSTERIOUS_FREE_TIMES_RESP = 22005,
		AS_WifiReward = 13103,	// CommandCode.WIFI_REWARD_GET_REQ, the code ActivityManager hears the claim on (13103)
		MSG_GOODMOVEBAG2REPO_REQ = 15151,	// CommandCode.GOODS_MOVE_BAG_TO_STORE_REQ, the code of the body its callers send
		MSG_GOODSADDGOODS_REQ = 17,	// code unknown
		MSG_GOODSARRANGEPACKAGE_REQ = 15532,	// CommandCode.GOODS_SORT_REQ, the code of the body its callers send
		MSG_GOODSDELGOODS_REQ = 15551,	// CommandCode.GOODS_DESTORY_GOODS_REQ, the code of the body its callers send
		MSG_GOODSEQUIPGOODS_REQ = 15530,	// CommandCode.GOODS_LOAD_EQUIP_REQ, the code of the body its callers send
		MSG_GOODSEQUIPGOODS_RESP = 15530,	// CommandCode.GOODS_LOAD_EQUIP_RESP, the code of the body its callers send
		MSG_GOODSQRYBAG_REQ = 15510,	// CommandCode.GOODS_PLAYER_GOODS_REQ, the code of the body its callers send
		MSG_GOODSTAKEOFFGOODS_REQ = 15531,	// CommandCode.GOODS_UNLOAD_EQUIP_REQ, the code of the body its callers send
		MSG_GOODSTAKEOFFGOODS_RESP = 15531,	// CommandCode.GOODS_UNLOAD_EQUIP_RESP, the code of the body its callers send
		MSG_GOODSUSEGOODS_REQ = 15550,	// CommandCode.GOODS_USE_GOODS_REQ, the code of the body its callers send
		MSG_REPOSITORYEXTEND_REQ = 15200,	// CommandCode.GOODS_BUY_CELL_REQ, the code of the body its callers send
		SMSG_REFRESH_WORLD_BOSS_MYSTERIOUS_SHOP_INFO_RESP = 22004,	// CommandCode.MYSTERIOUS_LUCKY_CHANGE_RESP, the change MythManager.OnMythLuckyChangeResp answers
	}

	public enum ProtocolCmd
	{
		ID_DUOBAOINFO = 26014,
		ID_Stone_ACT = 26015,
	}

	public enum ProtocolHead
	{
		/// <summary>
		/// Login, enter, change role and map enter each share their value with their replies.
		/// 10006, between AccountQuickEnterReq and ChangeRoleReq, is ProtocolID.HeartBeat_Code.
		/// </summary>
		AccountLoginReq = 10000,
		AccountLoginResp = 10000,
		AccountCreateRoleReq = 10001,
		AccountEnterReq = 10004,
		AccountEnterResp = 10004,
		AccountQuickEnterReq = 10005,
		ChangeRoleReq = 10007,
		ChangeRoleResp = 10007,
		MapEnterReq = 12001,
		MapEnterResp = 12001,
	}

	public enum ProtocolID
	{
		/// <summary>
		/// ProtocolID and ProtocolId differ only in the case of one letter. C# names are case
		/// sensitive, so these are two separate enums.
		/// </summary>
		HeartBeat_Code = 10006,
		ClientFpsReq_Code = 13110,
	}

	public enum ProtocolId
	{
		FIND_BACK_ACT_RESP = 13308,
		/// <summary>
		/// Mostly replies in the 20000s. Where a request shares its reply's value (20011, 20032,
		/// 20045), both names are listed.
		/// </summary>
		GET_ACTIVITYS_INFO_RESP = 20005,
		GET_ACCUMULATION_RECHARGE_RESP = 20007,
		GET_CARD_INFO_RESP = 20009,
		GET_OPEN_ACTIVITY_REQ = 20011,
		GET_OPEN_ACTIVITY_RESP = 20011,
		GET_CONTINUE_RECHARGE_RESP = 20013,
		GET_ACCUMULATION_ACTIVITY_RESP = 20016,
		CUMULATIVE_RECHARGE_CONSUME_INFO_RESP = 20024,
		CONTINUE_RECHARGE_INFO_RESP = 20025,
		SINGLE_CHARGE_ACTIVITY_INFO_RESP = 20030,
		DAY_CHARGE_ACTIVITY_INFO_RESP = 20031,
		WEEK_CHARGE_RANK_REQ = 20032,
		WEEK_CHARGE_RANK_RESP = 20032,
		TIME_ACTIVITY_INFO_RESP = 20033,
		TIME_ACTIVITY_AWARD_REQ = 20034,
		OPEN_SERVER_INVEST_REQ = 20035,
		OPEN_SERVER_INVEST_GLOBAL_STATE_RESP = 20037,
		OPEN_SERVER_INVEST_STATE_RESP = 20038,
		OPEN_SERVER_INVEST_RANK_RESP = 20039,
		GUILD_PK_ACTIVITY_INFO_RESP = 20040,
		TEAMWORK_ACTIVITY_INFO_RESP = 20041,
		TIME_ACTIVITY_GUILD_RANK_REQ = 20043,
		TIME_ACTIVITY_GUILD_POWER_RANK_REQ = 20045,
		TIME_ACTIVITY_GUILD_POWER_RANK_RESP = 20045,
		MERGE_EXP_ACTIVITY_INFO_RESP = 20046,
		GET_BREAK_EGG_RESP = 20050,
		GET_RANK_INFO_REQ = 20052,
		PEOPLE_BUY_REQ = 20053,
		PEOPLE_EXCHANGE_REQ = 20054,
		PEOPLE_BUY_INFO_RESP = 20055,
		KILL_BOSSACTIVITYINFORESP = 26017,
		OPEN_SERVER_EXP_HANG_STATE_RESP = 13324,
	}

	public enum ProtocolType
	{
		CMD_NPC_INFO_UPDATE = 12500,
		CMD_NPC_SYN = 12501,
		/// <summary>
		/// Unlike most pairs in this document, 13011/13012 and 13080/13081 give the two directions
		/// different codes, one apart.
		/// </summary>
		CMD_PLAYER_GETMODE = 13011,
		CMD_PLAYER_CHANGEMODE = 13012,
		CMD_PLAYER_NEWGUID_SAVE_CS = 13080,
		CMD_PLAYER_NEWGUID_GET_SC = 13081,
	}

	public enum SERVER_SEND_NAKED_MSGID
	{
		NAKED_PACKAGE_WHEEL_SERVER_PUNCH_CARD = 20018,
		NAKED_PACKAGE_WHEEL_UPDATE_INFO = 20019,
		NAKED_PACKAGE_RANK_PLAYER_POWER_REQ = 45001,
	}

	public enum SceneProtocolNumber
	{
		get_guild_reward_notice = 29,	// code unknown
	}

	/// <summary>
	/// These are const int fields, not enum members. They work as case labels in a switch over an
	/// int code without casts, and the compiler copies their values into each caller, so changing
	/// one means rebuilding the callers.
	/// </summary>
	public static class _Protcls
	{
		public const int GoldenMineEnterResp = 12006;
		public const int PkSceneStageResp = 12008;
		public const int PkSceneRewardResp = 12009;
		public const int PkScenePlayerCountResp = 12010;
		public const int OutdoorMapBossCountResp = 12607;
		public const int WorldBossOpenStateResp = 12801;
		public const int PlayerTeam2MembersResp = 13309;
		public const int PlayerTeam2InfoResp = 13310;
		public const int PlayerTeam2TimesResp = 13323;
		public const int GoldenMineStateResp = 13326;
		public const int GoldenMineTimesResp = 13327;
		public const int TeamworkAct = 20041;
		/// <summary>
		/// The dungeon replies run 32001 to 32068, and many equal ENetProtocol request codes, such
		/// as 32001, 32002, 32005 and 32014 to 32020.
		/// </summary>
		public const int DungeonEnterResp = 32001;
		public const int DungeonLeaveResp = 32002;
		public const int DungeonInfoResp = 32004;
		public const int DungeonMainLineAwardResp = 32005;
		public const int DungeonMainLineInfoResp = 32007;
		public const int DungeonAccmplishedResp = 32008;
		public const int DungeonProgressResp = 32009;
		public const int DungeonChonglouStateResp = 32011;
		public const int DungeonBossTimesResp = 32014;
		public const int DungeonMainLineOneKeyResp = 32015;
		public const int DungeonChonglouBuffResp = 32016;
		public const int DungeonStateTimeResp = 32018;
		public const int DungeonFirstPassAwardResp = 32019;
		public const int OutdoorLineInfoResp = 32020;
		public const int AdventureQueryAllResp = 32050;
		public const int AdventureActiveResp = 32051;
		public const int AdventureBuyEnergyResp = 32054;
		public const int DungeonExtraDataResp = 32055;
		public const int WorldBossRankResp = 32056;
		public const int DungeonAdventureInfoResp = 32057;
		public const int DungeonTeamBossStateResp = 32060;
		public const int DungeonTeamBossOverResp = 32062;
		public const int DungeonWaveInfoResp = 32064;
		public const int MainLineFirstPassResp = 32065;
		public const int DungeonRewardResp = 32068;
		/// <summary>
		/// 30 to 33 differ from each other and from every other constant here, so a switch over
		/// these constants has no duplicate labels.
		/// </summary>
		public const int DungeonChonglouResp = 30;	// code unknown
		public const int GetWorldBossReward = 31;	// code unknown
		public const int PkSceneEnterResp = 32;	// code unknown
		public const int PlayerTeam2BeginResp = 33;	// code unknown
	}
}
