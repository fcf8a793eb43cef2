/*
 * Registers client–server message bindings. Each empty class derives from Command and carries a
 * Cmd attribute that pairs a numeric id with one protocol message type and a Chinese description.
 * The classes declare no members, so all their meaning sits in those three attribute arguments.
 * Every class name is its message type's name with "Command" appended, and no id repeats in this
 * file, so each id names exactly one class here. Ids group by leading digits: 126xx–128xx for map
 * and boss events, 130xx–133xx for player features, 140xx for skills.
 */
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	/// <summary>
	/// The first two ids report event states: the monster siege state (12605) and whether a guild
	/// dungeon is open (12606).
	/// </summary>
	[Cmd(12605, typeof(CampBossStateResp), "怪物攻城状态")]
	class CampBossStateRespCommand: Command { }
	[Cmd(12606, typeof(GuildDungeonStateResp), "帮会副本开启状态")]
	class GuildDungeonStateRespCommand: Command { }
	[Cmd(12700, typeof(MapContendChestInfoResp), "天降宝箱信息")]
	class MapContendChestInfoRespCommand: Command { }
	/// <summary>
	/// 12703 and 12704 carry the same description, "chest disappears", so only the id and the bound
	/// type tell these two entries apart.
	/// </summary>
	[Cmd(12703, typeof(MapContendChestMissResp), "宝箱消失")]
	class MapContendChestMissRespCommand: Command { }
	[Cmd(12704, typeof(MapContendChestGoodsResp), "宝箱消失")]
	class MapContendChestGoodsRespCommand: Command { }
	[Cmd(12801, typeof(WorldBossOpenStateResp), "世界boss开启状态")]
	class WorldBossOpenStateRespCommand: Command { }
	/// <summary>
	/// From 13001 the ids cover the player. The list is not in ascending order: 13200 sits between
	/// 13101 and 13102, and 13005, 13006 and 13014 appear far below their numeric neighbours.
	/// Finding an id therefore means searching the whole file rather than looking in one spot.
	/// </summary>
	[Cmd(13001, typeof(PlayerResponsePlayerInfoResp), "返回玩家信息")]
	class PlayerResponsePlayerInfoRespCommand: Command { }
	[Cmd(13002, typeof(PlayerMessageResp), "玩家离线消息")]
	class PlayerMessageRespCommand: Command { }
	[Cmd(13003, typeof(PlayerImageQueryResp), "人物形象")]
	class PlayerImageQueryRespCommand: Command { }
	[Cmd(13004, typeof(PlayerGetOtherPlayerInfoResp), "获取其它玩家的信息")]
	class PlayerGetOtherPlayerInfoRespCommand: Command { }
	[Cmd(13011, typeof(PlayerModeListResp), "模式列表")]
	class PlayerModeListRespCommand: Command { }
	[Cmd(13012, typeof(PlayerChangeModeResp), "修改 Pk模式")]
	class PlayerChangeModeRespCommand: Command { }
	[Cmd(13020, typeof(PlayerTeamInfoResp), "玩家队伍信息")]
	class PlayerTeamInfoRespCommand: Command { }
	[Cmd(13023, typeof(PlayerRandomJoinResp), "随机加入队伍")]
	class PlayerRandomJoinRespCommand: Command { }
	[Cmd(13024, typeof(PlayerCreateTeamResp), "请求创建队伍")]
	class PlayerCreateTeamRespCommand: Command { }
	[Cmd(13025, typeof(PlayerInviteResp), "邀请加入队伍")]
	class PlayerInviteRespCommand: Command { }
	/// <summary>
	/// Some entries, such as 13026 and 13028 here, bind a type whose name ends in Req rather than
	/// Resp. The pairing and naming pattern is the same for both suffixes, and the class name keeps
	/// whichever suffix the type has.
	/// </summary>
	[Cmd(13026, typeof(PlayerRespondInviteReq), "回应邀请")]
	class PlayerRespondInviteReqCommand: Command { }
	[Cmd(13027, typeof(PlayerPetitionResp), "申请加入队伍")]
	class PlayerPetitionRespCommand: Command { }
	[Cmd(13028, typeof(PlayerRespondPetitionReq), "回应申请")]
	class PlayerRespondPetitionReqCommand: Command { }
	[Cmd(13029, typeof(PlayerAppointTeamerResp), "委任非队长成员为队长")]
	class PlayerAppointTeamerRespCommand: Command { }
	[Cmd(13030, typeof(PlayerKickTeamResp), "踢出成员")]
	class PlayerKickTeamRespCommand: Command { }
	[Cmd(13031, typeof(PlayerQuitTeamResp), "退出队伍")]
	class PlayerQuitTeamRespCommand: Command { }
	[Cmd(13034, typeof(NearbyPlayerTeamInfoResp), "附近玩家队伍信息")]
	class NearbyPlayerTeamInfoRespCommand: Command { }
	[Cmd(13035, typeof(PlayerScenePositionResp), "玩家位置信息")]
	class PlayerScenePositionRespCommand: Command { }
	[Cmd(13041, typeof(PlayerReliveReq), "人物复活")]
	class PlayerReliveReqCommand: Command { }
	[Cmd(13050, typeof(PlayerUpWakanResp), "升级灵力")]
	class PlayerUpWakanRespCommand: Command { }
	[Cmd(13060, typeof(PlayerUpMeridiansResp), "领悟筋脉")]
	class PlayerUpMeridiansRespCommand: Command { }
	[Cmd(13061, typeof(PlayerSignStateResp), "签到状态")]
	class PlayerSignStateRespCommand: Command { }
	[Cmd(13062, typeof(PlayerSignResp), "签到")]
	class PlayerSignRespCommand: Command { }
	[Cmd(13063, typeof(PlayerSignPastResp), "补签")]
	class PlayerSignPastRespCommand: Command { }
	[Cmd(13064, typeof(PlayerSignAwardResp), "领取奖励")]
	class PlayerSignAwardRespCommand: Command { }
	[Cmd(13065, typeof(PlayerLuckyResp), "挖宝")]
	class PlayerLuckyRespCommand: Command { }
	[Cmd(13066, typeof(PlayerLuckyExchangeResp), "挖宝兑换")]
	class PlayerLuckyExchangeRespCommand: Command { }
	/// <summary>
	/// 13070 and 13071 also share one description, about VIP rewards, so the bound types are the
	/// only thing that separates them.
	/// </summary>
	[Cmd(13070, typeof(PlayerVipRewardResp), "VIP领奖厉")]
	class PlayerVipRewardRespCommand: Command { }
	[Cmd(13071, typeof(PlayerVipRewardListResp), "VIP领奖厉")]
	class PlayerVipRewardListRespCommand: Command { }
	[Cmd(13073, typeof(PlayerLuckyGetResp), "取出物品(挖宝仓库)")]
	class PlayerLuckyGetRespCommand: Command { }
	[Cmd(13080, typeof(PlayerNewRecordReq), "新手记录")]
	class PlayerNewRecordReqCommand: Command { }
	[Cmd(13083, typeof(PlayerLivenessDataResp), "获取活跃度数据")]
	class PlayerLivenessDataRespCommand: Command { }
	[Cmd(13084, typeof(PlayerLivenessRewardResp), "获取活跃度奖励")]
	class PlayerLivenessRewardRespCommand: Command { }
	[Cmd(13085, typeof(PlayerCdkeyReq), "CDK领取")]
	class PlayerCdkeyReqCommand: Command { }
	[Cmd(13086, typeof(BuyStaResp), "快速补充体力值")]
	class BuyStaRespCommand: Command { }
	[Cmd(13087, typeof(GetPracticeInfoResp), "修炼信息")]
	class GetPracticeInfoRespCommand: Command { }
	[Cmd(13088, typeof(GetPracticePlayerDetailResp), "修炼玩家详细信息")]
	class GetPracticePlayerDetailRespCommand: Command { }
	[Cmd(13090, typeof(PracticeFightLocResp), "争夺修炼点")]
	class PracticeFightLocRespCommand: Command { }
	[Cmd(13091, typeof(PracticeStopResp), "终止修炼")]
	class PracticeStopRespCommand: Command { }
	[Cmd(13092, typeof(PracticeInstantCdReq), "修炼CD")]
	class PracticeInstantCdReqCommand: Command { }
	[Cmd(13093, typeof(PracticeBuyTimesReq), "修炼买次数")]
	class PracticeBuyTimesReqCommand: Command { }
	[Cmd(13094, typeof(PracticeRobLocResp), "掠夺修炼点")]
	class PracticeRobLocRespCommand: Command { }
	[Cmd(13095, typeof(PracticePickItemReq), "获取修炼物品")]
	class PracticePickItemReqCommand: Command { }
	[Cmd(13096, typeof(PlayerDetailPowerResp), "玩家战斗力详细")]
	class PlayerDetailPowerRespCommand: Command { }
	[Cmd(13100, typeof(OnlineRewardInfoResp), "在线奖励信息")]
	class OnlineRewardInfoRespCommand: Command { }
	[Cmd(13101, typeof(OnlineRewardGetResp), "领取在线奖励")]
	class OnlineRewardGetRespCommand: Command { }
	/// <summary>
	/// 13200 opens a separate range for the chicken-eating activity. Its companion 13201, which
	/// carries the time of the player's last participation, is declared much further down.
	/// </summary>
	[Cmd(13200, typeof(EatChickenResp), "吃鸡活动")]
	class EatChickenRespCommand: Command { }
	[Cmd(13102, typeof(WifiRewardInfoResp), "WIFI奖励信息")]
	class WifiRewardInfoRespCommand: Command { }
	[Cmd(13103, typeof(WifiRewardGetResp), "领取WIFI奖励")]
	class WifiRewardGetRespCommand: Command { }
	[Cmd(13104, typeof(AcquireTitleReq), "领取称号")]
	class AcquireTitleReqCommand: Command { }
	[Cmd(13105, typeof(EquipTitleReq), "装备称号")]
	class EquipTitleReqCommand: Command { }
	[Cmd(13108, typeof(PlayerLoginRewardDataResp), "获取30天登录数据")]
	class PlayerLoginRewardDataRespCommand: Command { }
	[Cmd(13109, typeof(PlayerLoginRewardResp), "获取30天登录奖励")]
	class PlayerLoginRewardRespCommand: Command { }
	/// <summary>
	/// 13005 and 13006 sit next to 13004 by number but are declared here. Their position follows
	/// neither id order nor the descriptions around them.
	/// </summary>
	[Cmd(13005, typeof(ResponseRechargeOrderResp), "获取订单ID")]
	class ResponseRechargeOrderRespCommand: Command { }
	[Cmd(13110, typeof(ClientFpsResp), "帧率异常报告")]
	class ClientFpsRespCommand: Command { }
	[Cmd(13006, typeof(PlayerWybqResp), "我要变强")]
	class PlayerWybqRespCommand: Command { }
	[Cmd(13300, typeof(DailyMaskResp), "获取天掩码")]
	class DailyMaskRespCommand: Command { }
	[Cmd(13301, typeof(PlayerEquipInsureReq), "装备投保")]
	class PlayerEquipInsureReqCommand: Command { }
	[Cmd(13302, typeof(GetPlayerEquipInsureInfoResp), "获取装备投保信息")]
	class GetPlayerEquipInsureInfoRespCommand: Command { }
	[Cmd(13303, typeof(GetPlayerRepurchaseEquipInfoResp), "获取回购装备信息")]
	class GetPlayerRepurchaseEquipInfoRespCommand: Command { }
	[Cmd(13304, typeof(RepurchaseEquipReq), "回购装备")]
	class RepurchaseEquipReqCommand: Command { }
	[Cmd(13307, typeof(PlayerRewardFindBackReq), "奖励找回")]
	class PlayerRewardFindBackReqCommand: Command { }
	/// <summary>
	/// 13309–13329 form a second team system with its own info, join, create, invite, kick, quit,
	/// ready and start messages. It runs parallel to the 13020–13035 team messages above. Its
	/// member list (13309) and dungeon count (13323) are declared further down.
	/// </summary>
	[Cmd(13310, typeof(PlayerTeam2InfoResp), "玩家队伍2信息")]
	class PlayerTeam2InfoRespCommand: Command { }
	[Cmd(13311, typeof(PlayerTeam2JoinResp), "加入队伍2")]
	class PlayerTeam2JoinRespCommand: Command { }
	[Cmd(13312, typeof(PlayerCreateTeam2Resp), "请求创建队伍2")]
	class PlayerCreateTeam2RespCommand: Command { }
	[Cmd(13313, typeof(PlayerTeam2RandomJoinReq), "快速加入队伍2")]
	class PlayerTeam2RandomJoinReqCommand: Command { }
	[Cmd(13314, typeof(PlayerTeam2InviteReq), "招募队友")]
	class PlayerTeam2InviteReqCommand: Command { }
	[Cmd(13318, typeof(PlayerKickTeam2Resp), "踢出队伍2成员")]
	class PlayerKickTeam2RespCommand: Command { }
	[Cmd(13319, typeof(PlayerQuitTeam2Resp), "退出队伍2")]
	class PlayerQuitTeam2RespCommand: Command { }
	[Cmd(13320, typeof(PlayerGetTeam2sResp), "某种team2信息")]
	class PlayerGetTeam2sRespCommand: Command { }
	[Cmd(13321, typeof(PlayerTeam2ReadyResp), "队伍2准备")]
	class PlayerTeam2ReadyRespCommand: Command { }
	[Cmd(13322, typeof(PlayerTeam2StartResp), "队伍2开始")]
	class PlayerTeam2StartRespCommand: Command { }
	[Cmd(13324, typeof(PlayerStartHangResp), "开启修炼状态")]
	class PlayerStartHangRespCommand: Command { }
	[Cmd(13325, typeof(PlayerHangTimeResp), "修炼时间")]
	class PlayerHangTimeRespCommand: Command { }
	[Cmd(13329, typeof(PlayerChangeNameResp), "改名")]
	class PlayerChangeNameRespCommand: Command { }
	/// <summary>
	/// From here the entries fill gaps in the ranges above, mostly with state and list data rather
	/// than actions. Examples are buff changes and removal (13014, 13015) and attribute changes
	/// split by value kind: string for 13017, 64-bit integer for 13018.
	/// </summary>
	[Cmd(13014, typeof(PlayerBuffChangeResp), "玩家buff变更")]
	class PlayerBuffChangeRespCommand: Command { }
	[Cmd(13015, typeof(PlayerBuffDelResp), "取消BUFF")]
	class PlayerBuffDelRespCommand: Command { }
	[Cmd(13017, typeof(PlayerChangeAttributeForStringResp), "更改角色某些属性(字符串)")]
	class PlayerChangeAttributeForStringRespCommand: Command { }
	[Cmd(13018, typeof(PlayerChangeAttributeForInt64Resp), "更改角色某些属性(整数)")]
	class PlayerChangeAttributeForInt64RespCommand: Command { }
	[Cmd(13021, typeof(PlayerTeamMembersResp), "队伍成员信息")]
	class PlayerTeamMembersRespCommand: Command { }
	[Cmd(13032, typeof(PlayerInvoteInfoResp), "邀请信息")]
	class PlayerInvoteInfoRespCommand: Command { }
	[Cmd(13033, typeof(PlayerPetitionInfoResp), "申请信息")]
	class PlayerPetitionInfoRespCommand: Command { }
	[Cmd(13067, typeof(PlayerLuckyPointsResp), "挖宝积分")]
	class PlayerLuckyPointsRespCommand: Command { }
	[Cmd(13068, typeof(PlayerLuckyListResp), "极品列表")]
	class PlayerLuckyListRespCommand: Command { }
	[Cmd(13069, typeof(PlayerLuckyListAddResp), "极品列表增加")]
	class PlayerLuckyListAddRespCommand: Command { }
	[Cmd(13072, typeof(PlayerLuckyItemsResp), "挖宝仓库")]
	class PlayerLuckyItemsRespCommand: Command { }
	[Cmd(13081, typeof(PlayerNewRecordDataResp), "新手标记数据")]
	class PlayerNewRecordDataRespCommand: Command { }
	[Cmd(13082, typeof(PlayerRechargeResp), "玩家充值信息")]
	class PlayerRechargeRespCommand: Command { }
	/// <summary>
	/// The description for 13089 reads "cooldown time". Its type name ties it to the practice
	/// entries 13087–13095 declared above.
	/// </summary>
	[Cmd(13089, typeof(GetMyPracticeInfoResp), "冷却时间")]
	class GetMyPracticeInfoRespCommand: Command { }
	[Cmd(13201, typeof(ChickenInfoResp), "玩家上次吃鸡的时间")]
	class ChickenInfoRespCommand: Command { }
	[Cmd(13106, typeof(TitleInfoResp), "称号信息")]
	class TitleInfoRespCommand: Command { }
	[Cmd(13107, typeof(TitleProcessResp), "称号进度")]
	class TitleProcessRespCommand: Command { }
	[Cmd(13111, typeof(CardFreeHornTimesResp), "身份卡剩余免费喇叭数")]
	class CardFreeHornTimesRespCommand: Command { }
	[Cmd(13305, typeof(PlayerMaxPowerResp), "历史最高战力")]
	class PlayerMaxPowerRespCommand: Command { }
	[Cmd(13306, typeof(ReliveCdResp), "复活时间")]
	class ReliveCdRespCommand: Command { }
	[Cmd(13308, typeof(PlayerFindBackInfoResp), "奖励找回信息")]
	class PlayerFindBackInfoRespCommand: Command { }
	[Cmd(13309, typeof(PlayerTeam2MembersResp), "队伍2成员信息")]
	class PlayerTeam2MembersRespCommand: Command { }
	[Cmd(13323, typeof(PlayerTeam2TimesResp), "队伍2副本次数")]
	class PlayerTeam2TimesRespCommand: Command { }
	/// <summary>
	/// 13326 and 13327 give the gold-miner activity's double-reward state and its count of
	/// attempts. 13328 follows with the cost of reviving, next to the revive time at 13306.
	/// </summary>
	[Cmd(13326, typeof(GoldenMineStateResp), "黄金矿工双倍状态")]
	class GoldenMineStateRespCommand: Command { }
	[Cmd(13327, typeof(GoldenMineTimesResp), "黄金矿工次数")]
	class GoldenMineTimesRespCommand: Command { }
	[Cmd(13328, typeof(ReliveCostResp), "复活消耗")]
	class ReliveCostRespCommand: Command { }
	/// <summary>
	/// 14000–14005 cover skills: listing, using, raising level, loading or unloading, and raising
	/// stage. 14002 has no entry in this file.
	/// </summary>
	[Cmd(14000, typeof(GetSkillListResp), "获取技能信息列表")]
	class GetSkillListRespCommand: Command { }
	[Cmd(14001, typeof(UseSkillResp), "使用技能")]
	class UseSkillRespCommand: Command { }
	[Cmd(14003, typeof(UplvSkillResp), "升级技能")]
	class UplvSkillRespCommand: Command { }
	[Cmd(14004, typeof(LoadUnloadSkillReq), "Load/Unload技能")]
	class LoadUnloadSkillReqCommand: Command { }
	[Cmd(14005, typeof(UpstageSkillResp), "升阶技能")]
	class UpstageSkillRespCommand: Command { }
}
