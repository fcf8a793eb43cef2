/*
 * Declares the plain data classes for a request and response protocol, plus the record types
 * nested inside those messages. Every class holds only public fields, with no constructors,
 * methods or validation, so nothing here fills, checks or sends a message. Messages are linked
 * only by the field types they share, such as a response that carries the same fields as its
 * request or an array of a shared record. No field has an initializer, so a new instance starts
 * with every number at zero and every string and array at null.
 */
namespace NetProtocol {
	/// <summary>
	/// Both fields are signed 32-bit ints, while most one-value requests below carry only a byte or
	/// a long.
	/// </summary>
	public class PlayerCreateTeam2Req {
		public int dungeon;
		public int power;
	}

	/// <summary>
	/// No fields, so an instance carries no data and only its type tells it apart; the same holds
	/// for every empty Req and Resp class here.
	/// </summary>
	public class PlayerCreateTeamReq {
	}

	public class PlayerDetailPowerReq {
	}

	public class PlayerEquipInsureInfoReq {
	}

	public class PlayerEquipInsureReq {
		/// <summary>
		/// A byte holds only 0 to 255, and a cast from a larger number wraps silently in unchecked
		/// code: (byte)300 stores 44, since 300 minus 256 is 44.
		/// </summary>
		public byte type;
	}

	public class PlayerGetOtherPlayerInfoReq {
		public long id;
	}

	public class PlayerGetPlayerInfoReq {
	}

	public class PlayerGetTeam2Req {
	}

	public class PlayerGetTeam2sReq {
		public int dungeon;
	}

	public class PlayerGetTeamReq {
	}

	public class PlayerHangTimeReq {
	}

	public class PlayerImageQueryReq {
		public long id;
		public int no;
		/// <summary>
		/// Starts as null, not as an empty array, so code that reads Length must check for null
		/// first.
		/// </summary>
		public byte[] image_type;
	}

	public class PlayerInviteReq {
		public long player_id;
	}

	public class PlayerKickTeam2Req {
		public long player_id;
	}

	public class PlayerKickTeamReq {
		public long player_id;
	}

	public class PlayerLivenessDataReq {
	}

	public class PlayerLivenessRewardReq {
		public byte index;
	}

	public class PlayerLoginRewardDataReq {
	}

	public class PlayerLoginRewardReq {
		public byte index;
	}

	public class PlayerLuckyExchangeReq {
		public int index;
	}

	/// <summary>
	/// Uses LuckyItemTypeNum as its element type, as PlayerLuckyItemsResp.item and
	/// PlayerLuckyResp.item do, so the same records can be read from those responses and sent back
	/// here.
	/// </summary>
	public class PlayerLuckyGetReq {
		public LuckyItemTypeNum[] items;
	}

	public class PlayerLuckyReq {
		public int type;
	}

	public class PlayerMessageReq {
	}

	public class PlayerModeListReq {
	}

	/// <summary>
	/// A string field starts as null, and nothing here turns that into an empty string.
	/// </summary>
	public class PlayerNewRecordReq {
		public byte flag;
		public string indexString;
	}

	public class PlayerPetitionReq {
		public long team_id;
	}

	public class PlayerQuitTeam2Req {
	}

	public class PlayerQuitTeamReq {
	}

	public class PlayerRandomJoinReq {
	}

	public class PlayerReliveReq {
		public short relive_type;
	}

	/// <summary>
	/// Same layout as PlayerRespondPetitionReq: a byte choice first, then a long, which is team_id
	/// here and player_id there.
	/// </summary>
	public class PlayerRespondInviteReq {
		public byte agree_or_reject;
		public long team_id;
	}

	public class PlayerRespondPetitionReq {
		public byte agree_or_reject;
		public long player_id;
	}

	public class PlayerRewardFindBackReq {
		public byte id;
		public byte type;
	}

	public class PlayerScenePositionReq {
		public long player_id;
	}

	public class PlayerSignAwardReq {
		public byte day_count;
	}

	public class PlayerSignPastReq {
		public byte day_of_week;
	}

	public class PlayerSignReq {
	}

	public class PlayerSignStateReq {
	}

	public class PlayerStartHangReq {
		public byte is_hang;
	}

	public class PlayerTeam2InviteReq {
		public string words1;
		public string words2;
	}

	public class PlayerTeam2JoinReq {
		public long team_id;
	}

	public class PlayerTeam2RandomJoinReq {
		public int dungeon;
	}

	public class PlayerTeam2ReadyReq {
		public byte type;
	}

	public class PlayerTeam2StartReq {
	}

	public class PlayerUpMeridiansReq {
	}

	public class PlayerUpWakanReq {
	}

	public class PlayerVipRewardListReq {
	}

	public class PlayerVipRewardReq {
		public byte level;
	}

	public class PlayerWybqReq {
	}

	public class PracticeBuyTimesReq {
	}

	public class PracticeFightLocReq {
		public int id;
	}

	public class PracticeInstantCdReq {
	}

	public class PracticePickItemReq {
	}

	public class PracticeRobLocReq {
		public int id;
	}

	public class PracticeStopReq {
	}

	public class RepurchaseEquipReq {
		public int id;
	}

	/// <summary>
	/// money is a signed int, so it tops out at 2,147,483,647, and a negative value is not rejected
	/// by anything in this class.
	/// </summary>
	public class RequestRechargeOrderReq {
		public byte recharge_type;
		public byte index;
		public int money;
	}

	public class WifiRewardGetReq {
	}

	public class WifiRewardInfoReq {
	}

	/// <summary>
	/// times is a byte, so it cannot exceed 255, while the two fields after it are full ints.
	/// </summary>
	public class BuyStaResp {
		public byte times;
		public int next_regain_times;
		public int full_regain_times;
	}

	public class CardFreeHornTimesResp {
		public short times;
	}

	public class ChickenInfoResp {
		public long timestamp;
		public int open_time;
	}

	public class ClientFpsResp {
		public int fps;
	}

	/// <summary>
	/// A signed 64-bit long, so a value with the top bit set reads as negative when printed or
	/// compared as a number.
	/// </summary>
	public class DailyMaskResp {
		public long mask;
	}

	public class EatChickenResp {
		public byte status;
	}

	/// <summary>
	/// Counters of different widths sit side by side: times, rob_times and vip_times are bytes
	/// capped at 255, while the other counters are ints. The item and log arrays stay null until
	/// something assigns them.
	/// </summary>
	public class GetMyPracticeInfoResp {
		public int id;
		public int cd;
		public byte times;
		public int time;
		public int last_time;
		public int exp_time;
		public int exp;
		public byte rob_times;
		public byte vip_times;
		public TypeNumIsBind[] item;
		public DungeonPracticeLog[] log;
	}

	public class GetPlayerEquipInsureInfoResp {
		public byte type;
		public PlayerEquipInsureInfo[] player_equip_insure_info;
	}

	public class GetPlayerRepurchaseEquipInfoResp {
		public PlayerRepurchaseEquipInfo[] player_repurchase_equip_info;
	}

	public class GetPracticeInfoResp {
		public short para;
		public PracticePlayer[] players;
	}

	public class GetPracticePlayerDetailResp {
		public PracticePlayerDetail[] players_detail;
	}

	public class GoldenMineStateResp {
		public byte state;
		public int time;
	}

	public class GoldenMineTimesResp {
		public short times;
		public short max_times;
	}

	/// <summary>
	/// Both page fields are signed shorts, so a count above 32,767 cannot be stored. The class
	/// itself does not keep cur_page within total_page.
	/// </summary>
	public class NearbyPlayerTeamInfoResp {
		public short total_page;
		public short cur_page;
		public PlayerScenePositionInfo position_info;
		public TeamMemberInfo[] team_info;
	}

	public class OnlineRewardGetResp {
		public byte result;
	}

	public class OnlineRewardInfoResp {
		public int times;
		public OnlineRewardInfo[] reward;
	}

	public class PlayerAppointTeamerResp {
		public byte result;
		public long teamer_id;
		public string teamer_name;
	}

	public class PlayerBuffChangeResp {
		public byte change_cause;
		public PlayerBuffInfo[] buff_info;
	}

	public class PlayerBuffDelResp {
		public long[] buffid;
	}

	/// <summary>
	/// Shares obj_id with PlayerChangeAttributeForStringResp and differs only in the element type
	/// of change_list, so code handling both must branch on the message type.
	/// </summary>
	public class PlayerChangeAttributeForInt64Resp {
		public long obj_id;
		public PlayerChangeInt64[] change_list;
	}

	public class PlayerChangeAttributeForStringResp {
		public long obj_id;
		public PlayerChangeString[] change_list;
	}

	public class PlayerChangeModeResp {
		public byte result;
		public byte new_mode;
	}

	public class PlayerChangeNameResp {
		public byte result;
		public string name;
	}

	public class PlayerCreateTeam2Resp {
		public byte result;
	}

	public class PlayerCreateTeamResp {
		public byte result;
	}

	public class PlayerDetailPowerResp {
		public PowerDetail power_detail;
	}

	public class PlayerEquipInsureInfoResp {
		public PlayerEquipInsureInfo[] player_equip_insure_info;
	}

	public class PlayerFindBackInfoResp {
		public IdReward[] id_reward;
	}

	public class PlayerGetOtherPlayerInfoResp {
		public long other_id;
		public PlayerAllInfo player_info;
	}

	public class PlayerGetTeam2sResp {
		public Team2Info[] team2_infos;
	}

	public class PlayerHangTimeResp {
		public int time;
		public int exp;
	}

	/// <summary>
	/// The first three fields repeat the names and types of PlayerImageQueryReq, so a request's id,
	/// no and image_type can be copied across and outlook added.
	/// </summary>
	public class PlayerImageQueryResp {
		public long id;
		public int no;
		public byte[] image_type;
		public OutlookPopertyList[] outlook;
	}

	public class PlayerInviteResp {
		public byte result;
	}

	public class PlayerInvoteInfoResp {
		public long team_id;
		public int valid_time;
		public string teamer_name;
	}

	/// <summary>
	/// Field for field the same as PlayerKickTeamResp, but the two are separate classes, so one
	/// cannot be assigned to the other without copying each field.
	/// </summary>
	public class PlayerKickTeam2Resp {
		public byte result;
		public long be_kick_id;
		public string be_kick_name;
	}

	public class PlayerKickTeamResp {
		public byte result;
		public long be_kick_id;
		public string be_kick_name;
	}

	public class PlayerLivenessDataResp {
		public int liveness;
		public PlayerLivenessRewardInfo[] reward_infos;
		public PlayerLivenessTaskInfo[] task_infos;
	}

	public class PlayerLivenessRewardResp {
		public byte index;
	}

	public class PlayerLoginRewardDataResp {
		public short first_login_current_day;
		public short current_day;
		public PlayerLoginRewardDataInfo[] login_reward_data;
	}

	public class PlayerLoginRewardResp {
		public byte index;
	}

	public class PlayerLuckyExchangeResp {
		public byte result;
	}

	public class PlayerLuckyGetResp {
		public byte result;
	}

	public class PlayerLuckyItemsResp {
		public LuckyItemTypeNum[] item;
	}

	public class PlayerLuckyListAddResp {
		public IdNameIndex[] items;
	}

	public class PlayerLuckyListResp {
		public IdNameIndex[] items;
	}

	/// <summary>
	/// Mixed widths: today_honor_times is a short with a maximum of 32,767, while points,
	/// total_times and best are ints.
	/// </summary>
	public class PlayerLuckyPointsResp {
		public int points;
		public short today_honor_times;
		public int total_times;
		public int best;
	}

	public class PlayerLuckyResp {
		public byte result;
		public byte type;
		public LuckyItemTypeNum[] item;
	}

	public class PlayerMaxPowerResp {
		public int power;
		public byte gt;
	}

	public class PlayerMessageResp {
		public PlayerMsg[] msgs;
	}

	public class PlayerModeListResp {
		public byte result;
		public PlayerModes[] modes;
	}

	public class PlayerNewRecordDataResp {
		public PlayerNewRecord[] list;
	}

	public class PlayerOrderIdResp {
		public long order_id;
	}

	public class PlayerPetitionInfoResp {
		public long player_id;
		public int valid_time;
		public string player_name;
	}

	public class PlayerPetitionResp {
		public byte result;
	}

	/// <summary>
	/// Same fields as PlayerQuitTeamResp, with result placed between the id and the name rather
	/// than first as in the kick responses.
	/// </summary>
	public class PlayerQuitTeam2Resp {
		public long quit_id;
		public byte result;
		public string quit_name;
	}

	public class PlayerQuitTeamResp {
		public long quit_id;
		public byte result;
		public string quit_name;
	}

	public class PlayerRandomJoinResp {
		public long team_id;
		public string teamer;
	}

	public class PlayerRechargeResp {
		public VipInfo[] list;
	}

	public class PlayerResponsePlayerInfoResp {
		public PlayerAllInfo info;
	}

	public class PlayerScenePositionResp {
		public PlayerScenePositionInfo position_info;
	}

	public class PlayerSignAwardResp {
		public byte result;
		public byte day_count;
	}

	public class PlayerSignPastResp {
		public byte result;
	}

	public class PlayerSignResp {
		public byte result;
	}

	/// <summary>
	/// Two independent byte arrays. Nothing here ties their lengths together, and either may still
	/// be null.
	/// </summary>
	public class PlayerSignStateResp {
		public byte[] signed_days;
		public byte[] token_award;
	}

	public class PlayerStartHangResp {
		public byte is_hang;
	}

	public class PlayerTeam2InfoResp {
		public byte team_pos;
		public Team2Info team2_info;
	}

	public class PlayerTeam2JoinResp {
		public long team_id;
		public string teamer;
	}

	public class PlayerTeam2MembersResp {
		public byte way;
		public PlayerTeam2MemberInfo[] members;
	}

	public class PlayerTeam2ReadyResp {
		public long member_id;
		public byte type;
	}

	public class PlayerTeam2StartResp {
	}

	public class PlayerTeam2TimesResp {
		public Team2DungeonTimes[] times;
	}

	public class PlayerTeamInfoResp {
		public long team_id;
		public byte team_pos;
	}

	public class PlayerTeamMembersResp {
		public byte way;
		public PlayerTeamMemberInfo[] members;
	}

	public class PlayerUpMeridiansResp {
		public int cur_meridians;
	}

	public class PlayerUpWakanResp {
		public byte result;
	}

	public class PlayerVipRewardListResp {
		public byte way;
		public VipRewardInfo[] list;
	}

	public class PlayerVipRewardResp {
		public byte result;
		public byte level;
	}

	public class PlayerWybqResp {
		public PlayerWybq[] powers;
	}

	/// <summary>
	/// Declares the same fifteen fields, in the same order, as PracticeRobLocResp. my_powers and
	/// his_powers are both PowerDetail, so one routine can read either side.
	/// </summary>
	public class PracticeFightLocResp {
		public byte res;
		public int id;
		public long player_id;
		public int exp;
		public short career;
		/// <summary>
		/// career and sex are shorts here, while RankInfo stores career as a byte and
		/// WeekRankPlayerPower stores career as an int, so copying between them may need a cast.
		/// </summary>
		public short sex;
		public int power;
		public int hp;
		public long guild_id;
		public byte vip;
		public PowerDetail my_powers;
		public PowerDetail his_powers;
		public string name;
		public string guild_name;
		public OutlookPopertyList[] outlook;
	}

	public class PracticeRobLocResp {
		public byte res;
		public int id;
		public long player_id;
		public int exp;
		public short career;
		public short sex;
		public int power;
		public int hp;
		public long guild_id;
		public byte vip;
		public PowerDetail my_powers;
		public PowerDetail his_powers;
		public string name;
		public string guild_name;
		public OutlookPopertyList[] outlook;
	}

	public class PracticeStopResp {
		public byte res;
	}

	public class ReliveCdResp {
		public int time;
	}

	/// <summary>
	/// All four fields are signed shorts. Casting 40,000 into one yields -25,536, because 40,000
	/// minus 65,536 is -25,536.
	/// </summary>
	public class ReliveCostResp {
		public short times;
		public short goods;
		public short bind_gold;
		public short gold;
	}

	public class ResponseRechargeOrderResp {
		public RechargeOrderInfo recharge_order;
	}

	/// <summary>
	/// owned and current are separate arrays of different element types, and nothing here keeps
	/// them in step or requires every entry in current to appear in owned.
	/// </summary>
	public class TitleInfoResp {
		public TitleIdTime[] owned;
		public int[] current;
	}

	public class TitleProcessResp {
		public TitleProcess[] title_procesess;
	}

	public class WifiRewardGetResp {
		public byte result;
	}

	public class WifiRewardInfoResp {
		public byte status;
		public Gnb[] reward;
	}

	/// <summary>
	/// A long id paired with an int count. UplvSkillReq sends an array of these.
	/// </summary>
	public class GidNum {
		public long gid;
		public int num;
	}

	public class SkillInfo {
		public byte pos_id;
		public long skill_id;
		public long skill_cd;
		public short skill_stage;
		public short skill_level;
		public int skill_exp;
		public byte status;
		public byte distince;
	}

	public class SkillPositions {
		public byte position_id;
		public byte skill_position_id;
	}

	public class ActiveSkillReq {
		public long skill_id;
	}

	public class GetSkillListReq {
	}

	public class LoadUnloadSkillReq {
		public byte type;
		public byte skill_pos_type;
		public byte src_pos;
		public byte dest_pos;
	}

	public class OneKeyUplvSkillReq {
		public long skill_id;
	}

	/// <summary>
	/// The request sends equip_ids as GidNum records, each with an id and a count, while
	/// UplvSkillResp returns equip_ids as bare longs, so the counts are not echoed back.
	/// </summary>
	public class UplvSkillReq {
		public long skill_id;
		public GidNum[] equip_ids;
	}

	public class UpstageSkillReq {
		public long skill_id;
	}

	/// <summary>
	/// Every id and argument is a 64-bit long, and use_type is a byte. The class does not restrict
	/// which of argv1 and argv2 are set.
	/// </summary>
	public class UseSkillReq {
		public long user_id;
		public long skill_id;
		public byte use_type;
		public long argv1;
		public long argv2;
	}

	/// <summary>
	/// skill_pos1 and skill_pos2 share the SkillPositions element type, and each entry pairs two
	/// bytes. skills holds full SkillInfo records, and SkillRefreshResp carries a single one.
	/// </summary>
	public class GetSkillListResp {
		public long public_skill_cd;
		public SkillPositions[] skill_pos1;
		public SkillPositions[] skill_pos2;
		public SkillInfo[] skills;
	}

	public class SkillRefreshResp {
		public SkillInfo skill_info;
	}

	public class UplvSkillResp {
		public long skill_id;
		public byte result;
		public long[] equip_ids;
	}

	public class UpstageSkillResp {
		public long skill_id;
		public byte result;
	}

	public class UseSkillResp {
		public byte result;
		public long public_skill_cd;
		public long user_id;
		public long skill_id;
		public long skill_cd;
	}

	public class ActInfo {
		public short id;
		public byte a_state;
		public int max;
		public int progress;
		public byte p_state;
	}

	/// <summary>
	/// Holds RewardCfgStatus arrays, while ActiveOpenServerInfo uses RewardDataStatus arrays under
	/// the same two field names. Both records keep their index as a byte, so either covers 0 to
	/// 255.
	/// </summary>
	public class ActiveOpenServerCfg {
		public int type;
		public RewardCfgStatus[] rewards;
		public RewardCfgStatus[] active_reward;
	}

	/// <summary>
	/// Every timing and rank field is an int, and status is a byte. The two string fields start as
	/// null.
	/// </summary>
	public class ActiveOpenServerInfo {
		public int type;
		public int begin_time;
		public int end_time;
		public int rank_me;
		public int rank_data;
		public int max_rank;
		public int max_rank_data;
		public int active_type;
		public byte status;
		public string name;
		public string max_rank_name;
		public RewardDataStatus[] rewards;
		public RewardDataStatus[] active_reward;
	}

	public class ActiveRankData {
		public long playerid;
		public short rank;
		public long rank_value;
		public string playername;
	}

	public class ActivityInfo {
		public int id;
		public ActivityReward[] rewards;
	}

	public class ActivityReward {
		public int id;
		public int max_reward_times;
		public int get_reward_times;
		public byte status;
		public int surplus_num;
		public int total_num;
		public long last_rewar_time;
	}

	public class ActivitySurplusNum {
		public int id;
		public int reward;
		public int num;
	}

	public class CardInfo {
		public int id;
		public byte card_state;
		public byte is_in_gold;
		public int valid_time;
		public int reward_type;
		public int reward_num;
		public byte reward_state;
		public string gold_desc;
	}

	public class CellInfo {
		public byte cell;
		public long goods_id;
		public short num;
		public byte bind;
		public byte status;
	}

	public class ContinueRechargeInfo {
		public int recharge_money;
		public long start_time;
		public long end_time;
		public byte current_day;
		public byte current_percent;
		public byte max_day;
		public byte max_percent;
		public byte status;
		public short activity_id;
		public short type;
		public short fm_id;
	}

	public class CumulativeRechargeConsumeInfo {
		public int amount;
		public byte status;
		public short activity_id;
		public short type;
		public long start_time;
		/// <summary>
		/// Uses short for type and includes fm_id. AccumulationActivityResp has similar fields but
		/// a byte type and no fm_id, so copying between them needs a cast and drops that field.
		/// </summary>
		public long end_time;
		public short fm_id;
		public NewActivityReward[] rewards;
	}

	public class GrowGiftState {
		public byte type;
		public short id;
		public byte state;
	}

	public class GuildPkActivityInfo {
		public int id;
		public byte status;
		public int start_time;
		public int end_time;
		public short my_rank;
		public int my_value;
		public GuildPkRank[] rank;
	}

	public class GuildPkRank {
		public byte rank;
		public int value;
		public string guild_name;
	}

	public class InvestRankPlayer {
		public byte rank;
		public int num;
		public short vip;
		public short card;
		public string name;
	}

	public class NewActivityReward {
		public int id;
		public byte status;
	}

	public class OpenActivityInfo {
		public short id;
		public long start_time;
		public long end_time;
		public string name;
	}

	public class OpenActivityRank {
		public OpenActivityInfo info;
		public RankInfo my_rank;
		public RankInfo[] rank;
	}

	public class PeopleBuyInfo {
		public int id;
		public byte status;
	}

	public class PlayerWheelInfo {
		public long player_id;
		public byte vip;
		public byte card;
		public long goods_id;
		public short num;
		public string player_name;
	}

	public class RankInfo {
		public short rank;
		public long id;
		public byte career;
		public byte lv;
		public long value;
		public string player_name;
		public string guild_name;
	}

	public class RedEnvelopeInfo {
		public long id;
		public long player_id;
		public int amount;
		public string player_name;
	}

	public class RewardCfgData {
		public long goodsid;
		public int goodsnum;
		public byte goodsbind;
	}

	public class RewardCfgStatus {
		public byte reward_cfg_index;
		public string reward_cfg_conds;
		public RewardCfgData[] reward_cfg_data;
	}

	public class RewardDataStatus {
		public byte index;
		public byte status;
	}

	public class TimeActInfo {
		public int id;
		public byte status;
		public int start_time;
		public int end_time;
		public int progress;
		public TimeActivityReward[] rewards;
	}

	public class TimeActivityRank {
		public TimeActivityRankInfo my_rank_info;
		public TimeActivityRankInfo[] rank_info;
	}

	public class TimeActivityRankInfo {
		public int no;
		public int value;
		public string name;
	}

	public class TimeActivityReward {
		public int reward_id;
		public byte status;
		/// <summary>
		/// Only the value 1 has a name. The enum's underlying type is int, while status is a byte,
		/// so a comparison needs a cast, for example (RewardStatus)status ==
		/// RewardStatus.CanReceive.
		/// </summary>
		public enum RewardStatus { CanReceive = 1 }
	}

	public class WeekRankPlayerPower {
		public short rank;
		public int num;
		public long id;
		public int career;
		public byte sex;
		public short level;
		public int power;
		public short vip;
		public short card;
		public string name;
		public string guild_name;
	}

	public class ActiveGetRankDataReq {
		public int type;
	}

	public class ActiveOpenServerCfgGetReq {
		public int type;
	}

	public class ActiveOpenServerDataGetReq {
	}

	public class ActivityOnlineTimeQueryReq {
	}

	public class ActivityOnlineTimeRewardReq {
	}

	public class AcumulativeConsumeRewardReq {
		public byte type;
		public byte reward_id;
		public short activity_id;
	}

	public class BreakEggReq {
		public byte id;
	}

	public class DayChargeActivityRewardReq {
		public short id;
	}

	public class ExchangeAccumulationRewardReq {
		public byte type;
		public byte reward_id;
	}

	public class ExchangeActivityRewardReq {
		public int activity_id;
		public int reward_id;
	}

	public class ExchangeWheelReq {
	}

	public class GetAccumulationRechargeReq {
	}

	public class GetActivityInfoReq {
		public int id;
	}

	public class GetActivitysInfoReq {
		public int[] ids;
	}

	public class GetCardRewardReq {
		public int id;
	}

	public class GetGrowGiftReq {
		public byte type;
	}

	public class GetOpenActivityReq {
		public short id;
	}

	public class GetRankInfoReq {
		public int id;
	}

	public class GetWheelInfoReq {
	}

	public class OpenServerInvestReq {
		public int num;
	}

	public class OpenServerInvestRewardReq {
	}

	public class PeopleBuyReq {
		public int id;
	}

	public class PeopleExchangeReq {
	}

	public class RedEnvelopeReq {
		public long id;
	}

	public class RefreshWheelReq {
		/// <summary>
		/// cost_type is a string here, but WheelStartReq.cost_type is a byte, so the same name
		/// cannot be passed from one message to the other without conversion.
		/// </summary>
		public string cost_type;
	}

	public class SingleChargeActivityRewardReq {
		public byte id;
	}

	public class TeamworkActReq {
	}

	public class TeamworkRewardReq {
		public byte id;
	}

	public class TimeActivityAwardReq {
		public int id;
		public int reward_id;
	}

	public class TimeActivityGuildPowerRankInfoReq {
	}

	public class TimeActivityGuildRankInfoReq {
	}

	public class TimeActivityInfoReq {
		public int id;
	}

	public class WeekChargeRankReq {
		public byte type;
	}

	public class WheelStartReq {
		public byte cost_type;
	}

	public class AccumulationActivityResp {
		public int amount;
		public byte status;
		public short activity_id;
		public byte type;
		public long start_time;
		public long end_time;
		public NewActivityReward[] rewards;
	}

	/// <summary>
	/// rank_max_name is a string array, while rank_max_id and rank_max_data are single longs, so
	/// the class does not require one name per entry.
	/// </summary>
	public class ActiveGetRankDataResp {
		public int type;
		public int rank_me;
		public long rank_max_id;
		public long rank_max_data;
		public string[] rank_max_name;
		public ActiveRankData[] rank_list;
	}

	public class ActiveOpenServerCfgGetResp {
		public ActiveOpenServerCfg data;
	}

	public class ActiveOpenServerDataGetResp {
		public ActiveOpenServerInfo[] data;
	}

	public class ActiveOpenServerDataUpdateResp {
		public ActiveOpenServerInfo data;
	}

	/// <summary>
	/// is_all is a byte rather than a bool, so any value from 0 to 255 can be stored.
	/// remaining_time is a signed int.
	/// </summary>
	public class ActivityOnlineTimeQueryResp {
		public byte index;
		public byte is_all;
		public int remaining_time;
	}
}
