/*
 * Declares the reply classes for activity features as plain field holders. Each has public fields
 * and, where a constructor is written, an empty one, so every number starts at 0 and every string,
 * object and array at null until something assigns it. Nested entries such as CellInfo,
 * PlayerWheelInfo, RewardCfgData, GrowGiftState, RedEnvelopeInfo, PeopleBuyInfo, ActInfo and
 * TimeActInfo are declared in ActivityStructs. Several replies embed the same entry type
 * (TimeActInfo and ActInfo each appear in three), so changing a field there changes every reply
 * that holds it. No class checks or converts its values.
 */
namespace NetProtocol
{
	// """获取活动信息"""
	public class GetActivitysInfoResp
	{
		/// <summary>
		/// An unassigned array is null rather than empty, so code reading infos must test for null
		/// before taking Length or iterating.
		/// </summary>
		public ActivityInfo[] infos;

		public GetActivitysInfoResp()
		{
		}
	}

	// """时段活动信息"""
	public class TimeActivityInfoResp
	{
		public TimeActInfo time_act_info;

		public TimeActivityInfoResp()
		{
		}
	}

	// """时段活动奖励"""
	public class TimeActivityAwardResp
	{
		public int result;

		public TimeActivityAwardResp()
		{
		}
	}

	// """获取充值返利数据"""
	public class GetAccumulationRechargeResp
	{
		public int amount;

		public GetAccumulationRechargeResp()
		{
		}
	}

	// """获取开服活动信息"""
	public class GetOpenActivityResp
	{
		public OpenActivityRank[] open_activity_rank;

		public GetOpenActivityResp()
		{
		}
	}

	// """轮盘信息"""
	public class GetWheelInfoResp
	{
		public int integral;
		/// <summary>
		/// Byte-typed, so only 0 to 255 fit.
		/// </summary>
		public byte currenct_type;
		public int currenct_cost;
		/// <summary>
		/// start_time and end_time are int here, while GetContinueRechargeResp holds its start_time
		/// and end_time as long, so copying from that reply into this one needs an explicit
		/// narrowing cast.
		/// </summary>
		public int start_time;
		public int end_time;
		public byte last_cell;
		/// <summary>
		/// times and total_times are short, so neither can hold more than 32767, and nothing here
		/// keeps times at or below total_times.
		/// </summary>
		public short times;
		public short total_times;
		public int refresh_current_cost_value;
		/// <summary>
		/// Held as a string, while currenct_type is a byte, so the two cannot be compared without
		/// converting one of them.
		/// </summary>
		public string refresh_current_cost_type;
		public CellInfo[] cell_info;
		public PlayerWheelInfo[] player_wheel_info;

		public GetWheelInfoResp()
		{
		}
	}

	// """开始转轮盘"""
	public class WheelStartResp
	{
		public byte status;
		/// <summary>
		/// cell is a byte, the same type as CellInfo.index, so the two compare directly without a
		/// cast.
		/// </summary>
		public byte cell;

		public WheelStartResp()
		{
		}
	}

	// """打砸奇趣蛋"""
	public class BreakEggResp
	{
		public byte id;
		/// <summary>
		/// A single RewardCfgData rather than an array, so one reply carries at most one reward
		/// entry, and it is null until assigned.
		/// </summary>
		public RewardCfgData goods;

		public BreakEggResp()
		{
		}
	}

	// """打砸奇趣蛋"""
	public class BreakEggTimesResp
	{
		public byte times;

		public BreakEggTimesResp()
		{
		}
	}

	public class GrowGiftInfoResp
	{
		public GrowGiftState[] state;

		public GrowGiftInfoResp()
		{
		}
	}

	// """获取红包信息"""
	public class RedEnvelopeInfoResp
	{
		public RedEnvelopeInfo[] info;

		public RedEnvelopeInfoResp()
		{
		}
	}

	// """领取红包"""
	public class RedEnvelopeResultResp
	{
		public int amount;
		public long id;
		/// <summary>
		/// type is a byte here while RedEnvelopeInfo.type is a short, so a value from this field
		/// widens into that one implicitly, but going the other way needs a cast; id is long in
		/// both classes.
		/// </summary>
		public byte type;

		public RedEnvelopeResultResp()
		{
		}
	}

	// """返回公会信息"""
	public class TimeActivityGuildRankInfoResp
	{
		public int my_guild_rank;
		public RankPlayerPower[] rank_guilds;

		public TimeActivityGuildRankInfoResp()
		{
		}
	}

	// """获取商人抢购信息"""
	public class PeopleBuyInfoResp
	{
		public int integral;
		/// <summary>
		/// The reply has its own exchange_id and each PeopleBuyInfo entry carries another; they are
		/// separate fields and nothing here keeps them equal.
		/// </summary>
		public int exchange_id;
		public PeopleBuyInfo[] info;

		public PeopleBuyInfoResp()
		{
		}
	}

	// """单笔累计充值消费更新"""
	public class CumulativeRechargeConsumeInfoResp
	{
		public short type;
		/// <summary>
		/// type is a short, so values up to 32767 fit; the array beside it is null until set.
		/// </summary>
		public CumulativeRechargeConsumeInfo[] cumulative_recharge_consume_info;

		public CumulativeRechargeConsumeInfoResp()
		{
		}
	}

	// """连续充值更新"""
	public class ContinueRechargeInfoResp
	{
		public ContinueRechargeInfo[] continue_recharge_info;

		public ContinueRechargeInfoResp()
		{
		}
	}

	// """活动剩余数据"""
	public class GetSurplusNumResp
	{
		public ActivitySurplusNum[] activity_surplus_nums;

		public GetSurplusNumResp()
		{
		}
	}

	// """每日限时领取"""
	public class ActivityOnlineTimeRewardResp
	{
		public byte status;

		public ActivityOnlineTimeRewardResp()
		{
		}
	}

	// """获取排行版"""
	public class GetRankInfoResp
	{
		public TimeActivityRank rank;

		public GetRankInfoResp()
		{
		}
	}

	// """获取连续充值信息"""
	public class GetContinueRechargeResp
	{
		public int recharge_money;
		public long start_time;
		public long end_time;
		public byte current_day;
		/// <summary>
		/// current_day, current_percent, max_day and max_percent are all bytes, limited to 0 to
		/// 255, and nothing here keeps a current value at or below its max.
		/// </summary>
		public byte current_percent;
		public byte max_day;
		public byte max_percent;
		public byte status;
		public byte activity_id;

		public GetContinueRechargeResp()
		{
		}
	}

	// """周充值消费排行"""
	public class WeekChargeRankResp
	{
		public byte type;
		public WeekRankPlayerPower[] datas;
		/// <summary>
		/// myRank is a single WeekRankPlayerPower stored apart from datas, so it can be set while
		/// datas is empty or null.
		/// </summary>
		public WeekRankPlayerPower myRank;

		public WeekChargeRankResp()
		{
		}
	}

	// """开服投资总数据"""
	public class OpenServerInvestGlobalStateResp
	{
		public byte stage;
		public int total;
		public byte rate;

		public OpenServerInvestGlobalStateResp()
		{
		}
	}

	// """开服投资个人状态"""
	public class OpenServerInvestStateResp
	{
		public int num;
		public byte is_reward;

		public OpenServerInvestStateResp()
		{
		}
	}

	// """合服活动开启"""
	public class MergeExpStateResp
	{
		public byte state;
		public short lv;
		public int start;
		public int close;

		public MergeExpStateResp()
		{
		}
	}

	public class SingleChargeActivityInfoResp
	{
		/// <summary>
		/// continue_recharge_info holds ActInfo entries here, as in DayChargeActivityInfoResp, not
		/// ContinueRechargeInfo as in ContinueRechargeInfoResp, so code written for one shape
		/// cannot read the other's array.
		/// </summary>
		public ActInfo[] continue_recharge_info; // 当前档次信息
		public SingleChargeActivityInfoResp()
		{
		}
	}
		
	// """活动公会战力排行"""
	public class TimeActivityGuildPowerRankInfoResp
	{
		public int my_guild_rank;
		/// <summary>
		/// Combines a TimeActInfo with the same my_guild_rank and rank_guilds pair that
		/// TimeActivityGuildRankInfoResp carries.
		/// </summary>
		public TimeActInfo time_act_info;
		public RankPlayerPower[] rank_guilds;
		public TimeActivityGuildPowerRankInfoResp()
		{
		}
	}
	
	//获取公会PK活动数据
	public class GuildPkActivityInfoResp
	{
		public GuildPkActivityInfo guild_pk_activity_info;
		public GuildPkActivityInfoResp()
		{
		}
	}
	
	public class DayChargeActivityInfoResp
	{
		public ActInfo[] continue_recharge_info;
		public DayChargeActivityInfoResp()
		{
		}
	}
	
	// 开服投资PK排行榜
	public class OpenServerInvestRankResp
	{
		public InvestRankPlayer[] players;
		public OpenServerInvestRankResp()
		{
		}
	}
	
	// 超级团购返利
	public class TeamworkActResp
	{
		/// <summary>
		/// No constructor is written, so the language supplies a parameterless one that behaves
		/// like the empty constructors elsewhere and leaves both fields null.
		/// </summary>
		public ActInfo[] act_info;
		public TimeActInfo time_act_info;
		
	}

	public class GetCardInfoResp
	{
		/// <summary>
		/// card_infos is null until assigned, like every array in these replies.
		/// </summary>
		public CardInfo[] card_infos;

		public GetCardInfoResp()
		{
		}
	}
}
