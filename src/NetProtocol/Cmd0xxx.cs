/*
 * Binds numeric protocol command ids to message types for the dungeon, adventure, guild, trade,
 * auction, task, wing and mail features. Each entry is an empty class deriving from the base
 * Command, so all it adds is the Cmd attribute's three arguments: the id, the message Type given
 * through typeof, and a Chinese text label. Ids fall into blocks by their leading digits, one
 * block per feature, but they are not declared in numeric order. Within this file every id is
 * distinct, while some labels repeat.
 */
using PrireLin.Net.Protocol;

namespace NetProtocol
{
/// <summary>
/// These classes have no access modifier, so as top-level types they are internal to their
/// assembly. The global:: prefix resolves PrireLin from the root namespace, so a namespace or type
/// of that name nested inside NetProtocol cannot shadow the base class. The trailing comma before
/// the closing bracket is legal C# attribute-list syntax.
/// </summary>
[Cmd(32054, typeof (AdventureBuyEnergyResp), "购买精力"), ]
class AdventureBuyEnergyRespCommand : global::PrireLin.Net.Protocol.Command { }

/// <summary>
/// Entries in the 320xx block are not sorted by id. 32058 and 32059 sit here, while 32006 through
/// 32010 come later, so find an entry by searching for its number rather than by its position.
/// </summary>
[Cmd(32058, typeof (DungeonAdventureInviteResp), "接收奇遇邀请"), ]
class DungeonAdventureInviteRespCommand : global::PrireLin.Net.Protocol.Command { }

/// <summary>
/// Types whose names end in Req and types ending in Resp share one id range and are declared the
/// same way. The file keeps every id unique, and 32059 here differs from 32058 only by one, so pick
/// a new id by checking the whole file.
/// </summary>
[Cmd(32059, typeof (DungeonAdventureResponseReq), "回应奇遇邀请"), ]
class DungeonAdventureResponseReqCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(32063, typeof (DungeonTeamBossRewardResp), "组队boss抽奖"), ]
class DungeonTeamBossRewardRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(32067, typeof (DungeonPickedResp), "获取掉落"), ]
class DungeonPickedRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(32069, typeof (NextWaveMonReq), "下一波怪物"), ]
class NextWaveMonReqCommand : global::PrireLin.Net.Protocol.Command { }

/// <summary>
/// 32006 is the lowest id in the 320xx block, yet it is declared after 32069. The order of
/// declarations follows neither the id nor the label.
/// </summary>
[Cmd(32006, typeof (DungeonChonglouInfoResp), "更新重楼信息"), ]
class DungeonChonglouInfoRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(32007, typeof (DungeonMainLineInfoResp), "主线副本信息"), ]
class DungeonMainLineInfoRespCommand : global::PrireLin.Net.Protocol.Command { }

/// <summary>
/// typeof binds the message type at compile time. If this type is renamed without updating this
/// line, the build fails rather than mapping the id to something else.
/// </summary>
[Cmd(32008, typeof (DungeonAccmplishedResp), "副本完成"), ]
class DungeonAccmplishedRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(32009, typeof (DungeonProgressResp), "副本进程"), ]
class DungeonProgressRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(32010, typeof (DungeonChonglouNodeAcomplishedResp), "重楼节点层通关"), ]
class DungeonChonglouNodeAcomplishedRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(32018, typeof (DungeonStateTimeResp), "副本状态时间"), ]
class DungeonStateTimeRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(32022, typeof (DungeonGuildSingleStateResp), "掘金之路状态"), ]
class DungeonGuildSingleStateRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(32023, typeof (DungeonGuildSingleUnrewardResp), "掘金之路未领奖励"), ]
class DungeonGuildSingleUnrewardRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(32051, typeof (AdventureActiveResp), "触发奇遇"), ]
class AdventureActiveRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(32055, typeof (DungeonExtraDataResp), "副本附加数据"), ]
class DungeonExtraDataRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(32057, typeof (DungeonAdventureInfoResp), "奇遇副本信息"), ]
class DungeonAdventureInfoRespCommand : global::PrireLin.Net.Protocol.Command { }

/// <summary>
/// Its label reads as the world boss damage ranking. 32056 is declared after 32057, another place
/// where position and id disagree.
/// </summary>
[Cmd(32056, typeof (WorldBossRankResp), "世界boss伤害排名"), ]
class WorldBossRankRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(32060, typeof (DungeonTeamBossStateResp), "组队boss状态"), ]
class DungeonTeamBossStateRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(32061, typeof (DungeonTeamBossKillRankResp), "杀怪排行"), ]
class DungeonTeamBossKillRankRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(32062, typeof (DungeonTeamBossOverResp), "组队boss结束"), ]
class DungeonTeamBossOverRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(32064, typeof (DungeonWaveInfoResp), "副本波次信息"), ]
class DungeonWaveInfoRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(32065, typeof (MainLineFirstPassResp), "主线首通"), ]
class MainLineFirstPassRespCommand : global::PrireLin.Net.Protocol.Command { }

/// <summary>
/// Its label reads as the unified dungeon settlement structure, so this one type is named as the
/// common shape for dungeon reward results.
/// </summary>
[Cmd(32068, typeof (DungeonRewardResp), "副本结算统一结构"), ]
class DungeonRewardRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(32070, typeof (ChonglouSkipLayersResp), "跳楼"), ]
class ChonglouSkipLayersRespCommand : global::PrireLin.Net.Protocol.Command { }

/// <summary>
/// The 400xx guild block opens with 40058 and 40059, which lie near the numeric end of the block.
/// 40058's label is the same text as 40000's (guild list), although the two name different types. A
/// label therefore cannot identify an entry; use the id or the type.
/// </summary>
[Cmd(40058, typeof (GuildDungeonResp), "帮派列表"), ]
class GuildDungeonRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40059, typeof (GuildRewardReq), "帮会副本奖励领取"), ]
class GuildRewardReqCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40000, typeof (GuildListResp), "帮派列表"), ]
class GuildListRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40001, typeof (MemberListResp), "成员列表"), ]
class MemberListRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40002, typeof (RelationshipListResp), "帮派关系列表"), ]
class RelationshipListRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40003, typeof (GuildCreateResp), "帮派创建"), ]
class GuildCreateRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40004, typeof (GuildQuitResp), "帮派退出"), ]
class GuildQuitRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40005, typeof (DonateCurrencyResp), "成员捐献"), ]
class DonateCurrencyRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40006, typeof (GuildManageResp), "帮派管理"), ]
class GuildManageRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40007, typeof (MemberManageResp), "成员管理"), ]
class MemberManageRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40008, typeof (RelationshipManageResp), "帮派关系管理"), ]
class RelationshipManageRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40009, typeof (GuildInvoteResp), "帮派申请"), ]
class GuildInvoteRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40010, typeof (ResponsePetitionResp), "回应邀请"), ]
class ResponsePetitionRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40011, typeof (EvenListResp), "事件列表"), ]
class EvenListRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40012, typeof (GuildDetailInfoResp), "帮派详细信息"), ]
class GuildDetailInfoRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40013, typeof (MemberDetailInfoResp), "成员详细信息"), ]
class MemberDetailInfoRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40014, typeof (PetitionPlayerResp), "邀请玩家入帮"), ]
class PetitionPlayerRespCommand : global::PrireLin.Net.Protocol.Command { }

/// <summary>
/// 40015 and 40016 are a pair of join-application lists, each with its own type. The labels say one
/// is requested by guild managers and the other by a player.
/// </summary>
[Cmd(40015, typeof (GuildInvoteListForMasterResp), "申请信息列表，帮派管理人员请求"), ]
class GuildInvoteListForMasterRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40016, typeof (GuildInvoteListForPlayerResp), "申请信息列表，玩家请求"), ]
class GuildInvoteListForPlayerRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40017, typeof (GuildNoticeChangeResp), "修改公告"), ]
class GuildNoticeChangeRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40018, typeof (RelationshipInvoteListResp), "帮派关系申请列表"), ]
class RelationshipInvoteListRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40019, typeof (RelationshipBeinvoteListResp), "帮派关系被申请列表"), ]
class RelationshipBeinvoteListRespCommand : global::PrireLin.Net.Protocol.Command { }

/// <summary>
/// 40021 is declared before 40020. Only the id, not the position, distinguishes one entry from
/// another.
/// </summary>
[Cmd(40021, typeof (GuildDonateDayListResp), "帮派每日捐献列表"), ]
class GuildDonateDayListRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40020, typeof (GuildGetInfoResp), "帮派信息"), ]
class GuildGetInfoRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40030, typeof (GuildGetRankInfoResp), "帮派的排名信息"), ]
class GuildGetRankInfoRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40040, typeof (GuildManorInfoResp), "帮派领地信息"), ]
class GuildManorInfoRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40041, typeof (GuildManorApplyResp), "帮派领地进攻申请"), ]
class GuildManorApplyRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40042, typeof (GuildManorAwardResp), "领取帮派领地奖励"), ]
class GuildManorAwardRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40043, typeof (GuildManorBossResp), "召唤帮派领地BOSS"), ]
class GuildManorBossRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40046, typeof (EnterManorResp), "进入领地"), ]
class EnterManorRespCommand : global::PrireLin.Net.Protocol.Command { }

/// <summary>
/// GuildShopBuyReq and GuildDungeonEnterReq have labels that name only the feature (guild shop,
/// guild dungeon) and not the action taken.
/// </summary>
[Cmd(40050, typeof (GuildShopBuyReq), "帮派商店"), ]
class GuildShopBuyReqCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40051, typeof (GuildDungeonEnterReq), "帮派副本"), ]
class GuildDungeonEnterReqCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40055, typeof (GuildDungeonGuildRewardResp), "掘金之路帮派奖励领取"), ]
class GuildDungeonGuildRewardRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40057, typeof (OpenCheckReq), "是否开启初次加入审核"), ]
class OpenCheckReqCommand : global::PrireLin.Net.Protocol.Command { }

/// <summary>
/// By their labels, 40044 (manor reward state) and 40045 (manor war state) belong with the manor
/// entries 40040 to 40043 and 40046. They are declared after the shop and dungeon entries.
/// </summary>
[Cmd(40044, typeof (GuildManorAwardStateResp), "领地奖励状态"), ]
class GuildManorAwardStateRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40045, typeof (GuildManorStageResp), "领地战状态"), ]
class GuildManorStageRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40047, typeof (GuildWarRankResp), "领地战排行"), ]
class GuildWarRankRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40048, typeof (GuildBossHpResp), "Boss血量"), ]
class GuildBossHpRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40049, typeof (GuildWarFightInfoResp), "对战信息"), ]
class GuildWarFightInfoRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40052, typeof (GuildDungeonRankResp), "帮派副本排行"), ]
class GuildDungeonRankRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40053, typeof (GuildDungeonRewardResp), "帮派副本奖励"), ]
class GuildDungeonRewardRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40054, typeof (GuildDungeonGuildStateResp), "掘金之路信息"), ]
class GuildDungeonGuildStateRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40056, typeof (GuildManorReadyResp), "帮派领地准备"), ]
class GuildManorReadyRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(40060, typeof (GuildDungeonFinishTimeResp), "帮派副本结束时间"), ]
class GuildDungeonFinishTimeRespCommand : global::PrireLin.Net.Protocol.Command { }

/// <summary>
/// The 410xx block holds two features. 41000 to 41011 cover player-to-player trade: request,
/// respond, refresh goods and state, cancel and finish. 41020 to 41028 cover consignment sales, and
/// 41005, 41006 and 41027 are declared after the consignment entries.
/// </summary>
[Cmd(41000, typeof (TransactionRequestResp), "请求回应结果"), ]
class TransactionRequestRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(41001, typeof (TransactionResponseReq), "回应交易"), ]
class TransactionResponseReqCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(41002, typeof (TransactionRefreshGoodsResp), "刷新对面交易物品"), ]
class TransactionRefreshGoodsRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(41003, typeof (TransactionRefreshStateResp), "刷新对面交易状态"), ]
class TransactionRefreshStateRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(41004, typeof (TransactionCancelResp), "取消交易"), ]
class TransactionCancelRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(41010, typeof (TransactionCancelGoodsReq), "拿下物品"), ]
class TransactionCancelGoodsReqCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(41011, typeof (TransactionFinishResp), "完成交易"), ]
class TransactionFinishRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(41020, typeof (AuctionInfoResp), "响应寄售商品信息"), ]
class AuctionInfoRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(41021, typeof (AuctionPutOnShelvesResp), "寄售上架"), ]
class AuctionPutOnShelvesRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(41022, typeof (AuctionBuyResp), "寄售购买"), ]
class AuctionBuyRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(41023, typeof (AuctionPutOffShelvesResp), "寄售下架"), ]
class AuctionPutOffShelvesRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(41024, typeof (AuctionSelfInfoResp), "玩家寄售信息"), ]
class AuctionSelfInfoRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(41025, typeof (AuctionModifyResp), "相应寄售信息修改"), ]
class AuctionModifyRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(41026, typeof (AuctionSelfLogResp), "玩家寄售记录"), ]
class AuctionSelfLogRespCommand : global::PrireLin.Net.Protocol.Command { }

/// <summary>
/// By label, 41028 is the request for consignment goods information and 41020 is the response that
/// carries it. Each has its own id and type.
/// </summary>
[Cmd(41028, typeof (GetAuctionInfoReq), "请求寄售商品信息"), ]
class GetAuctionInfoReqCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(41005, typeof (TransactionLinkResp), "建立交易"), ]
class TransactionLinkRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(41006, typeof (TransactionRequestInfoResp), "请求交易信息"), ]
class TransactionRequestInfoRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(41027, typeof (AuctionInfoChangedResp), "寄售信息变更通知"), ]
class AuctionInfoChangedRespCommand : global::PrireLin.Net.Protocol.Command { }

/// <summary>
/// The 420xx block mixes general task messages (42000 to 42008, and 42010) with daily-task ones
/// (42009 and 42011 to 42015). 42015 is declared between 42009 and 42011.
/// </summary>
[Cmd(42000, typeof (TaskListResp), "任务列表"), ]
class TaskListRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(42001, typeof (TaskAcessResp), "接取任务"), ]
class TaskAcessRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(42002, typeof (TaskRewardResp), "完成任务，领取奖励"), ]
class TaskRewardRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(42010, typeof (TaskTalkReq), "对话"), ]
class TaskTalkReqCommand : global::PrireLin.Net.Protocol.Command { }

/// <summary>
/// VIP labels appear on 42003, 42005 and 42006. The label for 42003 names only the VIP privilege
/// protocol, without an action.
/// </summary>
[Cmd(42003, typeof (TaskVipFinishTaskReq), "VIP特权协议"), ]
class TaskVipFinishTaskReqCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(42004, typeof (TaskGoonTaskReq), "继续任务"), ]
class TaskGoonTaskReqCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(42005, typeof (TaskVipBuyDayCountResp), "VIP特权：购买日常任务次数"), ]
class TaskVipBuyDayCountRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(42006, typeof (TaskVipFinishAllTaskResp), "VIP特权：完成所有日常任务次数"), ]
class TaskVipFinishAllTaskRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(42007, typeof (TaskTargetTransferResp), "任务目标位置传送"), ]
class TaskTargetTransferRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(42009, typeof (DailyTaskRefreshReq), "刷新日常任务"), ]
class DailyTaskRefreshReqCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(42015, typeof (DailyTaskStarRefreshReq), "刷新日常任务品质"), ]
class DailyTaskStarRefreshReqCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(42011, typeof (DailyTaskFinishReq), "立即完成任务"), ]
class DailyTaskFinishReqCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(42012, typeof (DailyTaskOneKeyReq), "立即完成当前环"), ]
class DailyTaskOneKeyReqCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(42013, typeof (DailyTaskRewardReq), "领取环奖励"), ]
class DailyTaskRewardReqCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(42008, typeof (TaskOneKeyRewardResp), "任务一键完成的奖励"), ]
class TaskOneKeyRewardRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(42014, typeof (DailyTaskInfoResp), "日常任务信息"), ]
class DailyTaskInfoRespCommand : global::PrireLin.Net.Protocol.Command { }

/// <summary>
/// Wing messages use two blocks, 27000 to 27002 and 28000 to 28006. 27002 and 28000 share the label
/// for activating a wing but name different types, WingActiveResp and WingActiveNewResp.
/// </summary>
[Cmd(27000, typeof (WingGetResp), "获得羽翼的数据"), ]
class WingGetRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(27001, typeof (WingPracticeResp), "修炼羽翼"), ]
class WingPracticeRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(27002, typeof (WingActiveResp), "激活羽翼"), ]
class WingActiveRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(28000, typeof (WingActiveNewResp), "激活羽翼"), ]
class WingActiveNewRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(28001, typeof (WingQueryAllNewResp), "获取玩家所有羽翼"), ]
class WingQueryAllNewRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(28002, typeof (WingQueryByIdNewResp), "获取单个羽翼"), ]
class WingQueryByIdNewRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(28003, typeof (WingUpgradeNewResp), "升级羽翼"), ]
class WingUpgradeNewRespCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(28004, typeof (WingPreviewNewResp), "升级羽翼预览"), ]
class WingPreviewNewRespCommand : global::PrireLin.Net.Protocol.Command { }

/// <summary>
/// 28005 is the only wing entry whose type ends in Req; all other wing types end in Resp.
/// </summary>
[Cmd(28005, typeof (WingDressNewReq), "羽翼穿戴"), ]
class WingDressNewReqCommand : global::PrireLin.Net.Protocol.Command { }

[Cmd(28006, typeof (WingStarNewResp), "一键升星"), ]
class WingStarNewRespCommand : global::PrireLin.Net.Protocol.Command { }

/// <summary>
/// 44000 is the only mail entry and the only id in the 44xxx range declared in this file.
/// </summary>
[Cmd(44000, typeof (MailListResp), "邮件列表"), ]
class MailListRespCommand : global::PrireLin.Net.Protocol.Command { }
}
