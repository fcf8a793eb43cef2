/*
 * Maps activity messages to integer command ids in the 20000s, one empty subclass of Command per
 * message. Each class carries a Cmd attribute holding the id, the message type and a Chinese
 * label. No class holds state or overrides anything, so any runtime behaviour comes from Command
 * and from whatever reads the attribute. Classes are not declared in id order: 20032 comes first,
 * a run from 20000 to 20054 follows, and a second run starting at 20001 ends the file. Look up an
 * id by searching rather than by position. No id in this file appears twice.
 */
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	/// <summary>
	/// The class has no access modifier, so like every class here it is internal to its assembly.
	/// File position does not follow the id, so a new entry can go anywhere as long as its id is
	/// unused.
	/// </summary>
	[Cmd(20032, typeof(NetProtocol.WeekChargeRankResp), "周排行活动")]
	class WeekChargeRankRespCommand : Command
	{
		/// <summary>
		/// The constructor is parameterless with an empty body, as in every class below, so it adds
		/// nothing beyond the base constructor call.
		/// </summary>
		public WeekChargeRankRespCommand()
		{ }
	}

    /// <summary>
    /// 20000, 20002 and 20003 belong to the open-server activity. 20001 for the same feature is
    /// declared near the end of the file.
    /// </summary>
    [Cmd(20000, typeof(NetProtocol.ActiveOpenServerDataGetResp), "开服活动数据请求")]
    class ActiveOpenServerDataGetRespCommand : Command
    {
        public ActiveOpenServerDataGetRespCommand()
        {
        }
    }

    [Cmd(20002, typeof(NetProtocol.ActiveOpenServerCfgGetResp), "开服活动配置请求")]
    class ActiveOpenServerCfgGetRespCommand : Command
    {
        public ActiveOpenServerCfgGetRespCommand()
        {
        }
    }

    [Cmd(20003, typeof(NetProtocol.ActiveGetRankDataResp), "开服活动数据排行榜请求")]
    class ActiveGetRankDataRespCommand : Command
    {
        public ActiveGetRankDataRespCommand()
        {
        }
    }

	/// <summary>
	/// 20004 pairs with a type ending in Req and 20005 with one ending in Resp. Both carry the same
	/// label, so only the id and the type tell them apart.
	/// </summary>
	[Cmd(20004, typeof(NetProtocol.GetActivityInfoReq), "获取活动信息")]
	class GetActivityInfoReqCommand : Command
	{
		public GetActivityInfoReqCommand()
		{
		}
	}

	[Cmd(20005, typeof(NetProtocol.GetActivitysInfoResp), "获取活动信息")]
	class GetActivitysInfoRespCommand : Command
	{
		public GetActivitysInfoRespCommand()
		{
		}
	}

	[Cmd(20006, typeof(NetProtocol.ExchangeActivityRewardReq), "兑换活动奖励")]
	class ExchangeActivityRewardReqCommand : Command
	{
		public ExchangeActivityRewardReqCommand()
		{
		}
	}

	[Cmd(20007, typeof(NetProtocol.GetAccumulationRechargeResp), "获取累计充值")]
	class GetAccumulationRechargeRespCommand : Command
	{
		public GetAccumulationRechargeRespCommand()
		{
		}
	}

	/// <summary>
	/// 20011 follows 20007 in this run. 20008 and 20009 are declared further down, in the closing
	/// block.
	/// </summary>
	[Cmd(20011, typeof(NetProtocol.GetOpenActivityResp), "获取开服活动信息")]
	class GetOpenActivityRespCommand : Command
	{
		public GetOpenActivityRespCommand()
		{ }
	}

	[Cmd(20012, typeof(NetProtocol.GetCardRewardReq), "月卡返利")]
	class GetCardRewardReqCommand : Command
	{
		public GetCardRewardReqCommand()
		{
		}
	}

	[Cmd(20015, typeof(NetProtocol.GetGrowGiftReq), "获取成长奖励")]
	class GetGrowGiftReqCommand : Command
	{
		public GetGrowGiftReqCommand()
		{
		}
	}

	[Cmd(20017, typeof(NetProtocol.ExchangeAccumulationRewardReq), "兑换累计活动奖励")]
	class ExchangeAccumulationRewardReqCommand : Command
	{
		public ExchangeAccumulationRewardReqCommand()
		{
		}
	}

	/// <summary>
	/// 20018 through 20021 form one consecutive block for the wheel feature. It uses Resp types at
	/// 20018 and 20019 and Req types at 20020 and 20021.
	/// </summary>
	[Cmd(20018, typeof(NetProtocol.WheelStartResp), "转盘启动请求")]
	class WheelStartRespCommand : Command
	{
		public WheelStartRespCommand()
		{
		}
	}

	[Cmd(20019, typeof(NetProtocol.GetWheelInfoResp), "转盘抽奖信息")]
	class GetWheelInfoRespCommand : Command
	{
		public GetWheelInfoRespCommand()
		{
		}
	}

	[Cmd(20020, typeof(NetProtocol.RefreshWheelReq), "转盘刷新")]
	class RefreshWheelReqCommand : Command
	{
		public RefreshWheelReqCommand()
		{
		}
	}

	[Cmd(20021, typeof(NetProtocol.ExchangeWheelReq), "通知发放物品")]
	class ExchangeWheelReqCommand : Command
	{
		public ExchangeWheelReqCommand()
		{
		}
	}

	[Cmd(20022, typeof(NetProtocol.ActivityOnlineTimeQueryResp), "在线时长活动主面板数据")]
	class ActivityOnlineTimeQueryRespCommand : Command
	{
		public ActivityOnlineTimeQueryRespCommand()
		{ }
	}

	/// <summary>
	/// The type is written without the NetProtocol prefix that most entries use. Normal C# name
	/// lookup resolves it, starting in namespace NetProtocol and only then the imported
	/// PrireLin.Net.Protocol namespace.
	/// </summary>
	[Cmd(20023, typeof(ActivityOnlineTimeRewardResp), "在线时长奖励领取")]
	class ActivityOnlineTimeRewardRespCommand : Command
	{
		public ActivityOnlineTimeRewardRespCommand()
		{ }
	}

	/// <summary>
	/// 20026 to 20028 are three reward request types in a row.
	/// </summary>
	[Cmd(20026, typeof(NetProtocol.AcumulativeConsumeRewardReq), "领取活动奖励")]
	class AcumulativeConsumeRewardReqCommand : Command
	{
		public AcumulativeConsumeRewardReqCommand()
		{ }
	}

	[Cmd(20027, typeof(NetProtocol.SingleChargeActivityRewardReq), "单笔充值奖励")]
	class SingleChargeActivityRewardReqCommand : Command
	{
		public SingleChargeActivityRewardReqCommand()
		{ }
	}

	[Cmd(20028, typeof(NetProtocol.DayChargeActivityRewardReq), "每日充值")]
	class DayChargeActivityRewardReqCommand : Command
	{
		public DayChargeActivityRewardReqCommand()
		{ }
	}
	
	[Cmd(20033, typeof(NetProtocol.TimeActivityInfoResp), "定时活动信息")]
	class TimeActivityInfoRespCommand : Command
	{
		public TimeActivityInfoRespCommand()
		{ }
	}

	[Cmd(20034, typeof(NetProtocol.TimeActivityAwardResp), "定时活动领取奖励")]
	class TimeActivityAwardRespCommand : Command
	{
		public TimeActivityAwardRespCommand()
		{ }
	}

	/// <summary>
	/// 20035 and 20036 pair an investment request with its reward request. Both types are named
	/// without the namespace prefix.
	/// </summary>
	[Cmd(20035, typeof(OpenServerInvestReq), "开服投资")]
	class OpenServerInvestReqCommand : Command
	{
		public OpenServerInvestReqCommand()
		{ }
	}

	[Cmd(20036, typeof(OpenServerInvestRewardReq), "投资回报")]
	class OpenServerInvestRewardReqCommand : Command
	{
		public OpenServerInvestRewardReqCommand()
		{ }
	}

	[Cmd(20041, typeof(TeamworkActResp), "齐心协力活动")]
	class TeamworkActRespCommand : Command
	{
		public TeamworkActRespCommand()
		{ }
	}

	[Cmd(20042, typeof(TeamworkRewardReq), "齐心协力奖励领取")]
	class TeamworkRewardReqCommand : Command
	{
		public TeamworkRewardReqCommand()
		{ }
	}

	[Cmd(20043, typeof(NetProtocol.TimeActivityGuildRankInfoResp), "帮派排行活动信息")]
	class TimeActivityGuildRankInfoRespCommand : Command
	{
		public TimeActivityGuildRankInfoRespCommand()
		{ }
	}

	[Cmd(20045, typeof(NetProtocol.TimeActivityGuildPowerRankInfoResp), "帮派战力排行活动信息")]
	class TimeActivityGuildPowerRankInfoRespCommand : Command
	{
		public TimeActivityGuildPowerRankInfoRespCommand()
		{ }
	}

	[Cmd(20047, typeof(RedEnvelopeReq), "抢红包")]
	class RedEnvelopeReqCommand : Command
	{
		public RedEnvelopeReqCommand()
		{ }
	}

	/// <summary>
	/// 20051 to 20054 mix two response types (20051, 20052) with two request types (20053, 20054).
	/// </summary>
	[Cmd(20051, typeof(NetProtocol.BreakEggResp), "砸蛋")]
	class BreakEggRespCommand : Command
	{
		public BreakEggRespCommand()
		{ }
	}

	[Cmd(20052, typeof(NetProtocol.GetRankInfoResp), "排行榜信息")]
	class GetRankInfoRespCommand : Command
	{
		public GetRankInfoRespCommand()
		{ }
	}

	[Cmd(20053, typeof(NetProtocol.PeopleBuyReq), "全名乐购")]
	class PeopleBuyReqCommand : Command
	{
		public PeopleBuyReqCommand()
		{ }
	}

	[Cmd(20054, typeof(PeopleExchangeReq), "换购")]
	class PeopleExchangeReqCommand : Command
	{
		public PeopleExchangeReqCommand()
		{ }
	}

    /// <summary>
    /// A second, shorter run begins here at 20001 and ends at 20030. Each of its ids is one that
    /// the first run does not use.
    /// </summary>
    [Cmd(20001, typeof(NetProtocol.ActiveOpenServerDataUpdateResp), "开服活动数据更新")]
    class ActiveOpenServerDataUpdateRespCommand : Command
    {
        public ActiveOpenServerDataUpdateRespCommand()
        { }
    }

	[Cmd(20008, typeof(NetProtocol.GetSurplusNumResp), "获取剩余数量")]
	class GetSurplusNumRespCommand : Command
	{
		public GetSurplusNumRespCommand()
		{ }
	}

	[Cmd(20009, typeof(NetProtocol.GetCardInfoResp), "获取月卡信息")]
	class GetCardInfoRespCommand : Command
	{
		public GetCardInfoRespCommand()
		{ }
	}

	/// <summary>
	/// 20013 and 20025 share the same label, so tell them apart by id or by type
	/// (GetContinueRechargeResp versus ContinueRechargeInfoResp).
	/// </summary>
	[Cmd(20013, typeof(NetProtocol.GetContinueRechargeResp), "连续充值")]
	class GetContinueRechargeRespCommand : Command
	{
		public GetContinueRechargeRespCommand()
		{ }
	}

	[Cmd(20014, typeof(NetProtocol.GrowGiftInfoResp), "成长奖励状态")]
	class GrowGiftInfoRespCommand : Command
	{
		public GrowGiftInfoRespCommand()
		{ }
	}

	[Cmd(20016, typeof(NetProtocol.AccumulationActivityResp), "获取累计类型活动信息")]
	class AccumulationActivityRespCommand : Command
	{
		public AccumulationActivityRespCommand()
		{
		}
	}

	[Cmd(20024, typeof(NetProtocol.CumulativeRechargeConsumeInfoResp), "获取累计充值消费信息")]
	class CumulativeRechargeConsumeInfoRespCommand : Command
	{
		public CumulativeRechargeConsumeInfoRespCommand()
		{ }
	}

	[Cmd(20025, typeof(ContinueRechargeInfoResp), "连续充值")]
	class ContinueRechargeInfoRespCommand : Command
	{
		public ContinueRechargeInfoRespCommand()
		{ }
	}

	/// <summary>
	/// 20030 falls between 20028 and 20032 from the first run.
	/// </summary>
	[Cmd(20030, typeof(SingleChargeActivityInfoResp), "单笔充值")]
	class SingleChargeActivityInfoRespCommand : Command
	{
		public SingleChargeActivityInfoRespCommand()
		{ }
	}
}
