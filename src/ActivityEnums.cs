// The game's own ids and states of the activity, reward and find-back code, as their callers use them.
// Values come from the code that sets or compares the same numbers (named beside each); a member whose
// number src/ gives nowhere keeps plain declaration order (said beside it).

// Time-activity ids (TimeActivityInfoResp.time_act_info.id): OpenServiceComPanel shows its siege tab for id 1001.
// MERGE_EXP (a CfgMergeExp row id): no value in src; declaration order.
public enum ActIndex { MERGE_EXP = 0, CAMPWARHONOR_OPEN = 1001 }

// MergeExpStateResp.state: OpenServiceComPanel shows the merge tab while state == 1.
public enum ActState { ACT_IN = 1 }

// Tab indices of OpenServiceComPanel handed back on close: 2 merge gifts, 3 king contest.
public enum FuncOpenItemIds { IND_EXTRA_2 = 2, IND_EXTRA_3 = 3 }

// Function open indices (FunctionHider.FunctionModule: mount 17; CraftPanel2 opens with 13).
public enum eOpenSysIndex { Craft = 13, Mount = 17 }

// Tips table ids: no value in src; declaration order.
public enum eTipsId { P_StillNotOpen }

// The openEx a panel opens with; L3 as its name says.
public static class viewLayer
{
	public const int L3 = 3;
}

// OPEN_ACTIVITY_TYPE_LVFIRST_RECHAREG: no value in src, declaration order; the small-activity
// function unit is 58 (NewActivityView binds "NEW_ACTIVITY" + i under "FunctionUnit" + 58).
public enum ProtocalEnums { OPEN_ACTIVITY_TYPE_LVFIRST_RECHAREG = 0, MGRType_SMALL_ACTIVITY = 58 }

// IdReward.id of PlayerFindBackInfoResp/PlayerRewardFindBackReq: the experience entry is 5 (ExpFindShortcut).
public enum RewardBackType { REWARD_BACK_PLAYING_EXP = 5 }

// PlayerRewardFindBackReq.type: as ExpFindView's buttons are numbered (btn1 exp, btn2 coin, btn4 gold).
public enum FindBackStyle { STYLE_EXP = 1, STYLE_COIN = 2, STYLE_GOLD = 4 }

public static class DataStructs
{
	// The find-back entry of experience is the one ExpFindView reads.
	public enum MGRType { EXP_PILL = (int)RewardBackType.REWARD_BACK_PLAYING_EXP }

	// Time-activity ids: 4 the guild boss (GuildBossActView), 4001 the key GuildActComView registers under.
	public enum PlayerGoldActivityID { GuildBoss = 4, OpenServerExActivity = 4001 }
}

// InviteRewardDataInfo.status: 1 can take, 2 taken (the protocol's none / can / done).
public enum InviteRewardDataStatus { OPEN = 1, ALREADY_GET = 2 }

// FashionActiveReq.cost_way: 1 goods, 0 currency (ShowFashionBuy); CW_NONE: no value in src, next in order.
public enum CostWay { CW_GOLD = 0, CW_GOODS = 1, CW_NONE = 2 }

// VIP privilege function ids (Config.ConfigGroup): buying practice times, mount practice times.
public enum PrivilegeType { exp_num = Config.ConfigGroup.VIP_PRIVILEGE_FUNCTION_DUNGEON_PRACTICE }
public enum PrivilegyKey { MOUNT_PRACTICE_TIMES = Config.ConfigGroup.VIP_PRIVILEGE_FUNCTION_MOUNT_UPLV_COUNT }

public static class ShopData
{
	// Shop ids of ShopComPanel / MallManager.allShopData: NewBossPanel opens shop "10".
	public enum ShopType { HuanMoShenQi = 10 }
}

// Mall page type asked for by "mall_page_info_req": no value in src; declaration order.
public enum RequestEnum { UPDATE_LABEL }

public static class MallMainPagePanel
{
	// Mall page types (MallShopView.buttonDict: the myth tab is page 7).
	public enum MajorTabType { MT_Myth = 7 }
}
