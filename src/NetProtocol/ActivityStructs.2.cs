namespace NetProtocol
{
	// """活动信息"""
	public class ActivityInfo
	{
		public byte type;
		/// <summary>
		/// type is a byte but content_type is a short, so the two use different ranges.
		/// </summary>
		public short content_type;

		public ActivityInfo()
		{
		}
	}
	
	public class TimeActInfo
	{
		public int id;
		public int template_id;
		public short act_type;
		/// <summary>
		/// A short, so the remaining time is capped at 32767.
		/// </summary>
		public short remain_time;

		public TimeActInfo()
		{
		}
	}

	public class OpenActivityRank
	{
		public short id;
		/// <summary>
		/// start_day, end_day and state are all short.
		/// </summary>
		public short start_day;
		public short end_day;
		public short state;

		public OpenActivityRank()
		{
		}
	}

	public class CellInfo
	{
		public int soul_id;
		public int num;
		/// <summary>
		/// weight is a short, capped at 32767.
		/// </summary>
		public short weight;
		public byte index;

		public CellInfo()
		{
		}
	}

	public class PlayerWheelInfo
	{
		public long player_id;
		public int num;
		public byte type;
		public int soul_id;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		public string name;

		public PlayerWheelInfo()
		{
		}
	}

	// 奇趣蛋砸蛋的信息
	public class RewardCfgData
	{
		public int id;
		public short quality;
		public int num;
		/// <summary>
		/// is_bind is a byte flag, as in TeamBossGoods and GiftTypeNumIsbind.
		/// </summary>
		public byte is_bind;

		public RewardCfgData()
		{
		}
	}

	// ""投资计划"""
	public class GrowGiftState
	{
		public byte grow_type;
		/// <summary>
		/// issue is an int, while grow_type and state are bytes.
		/// </summary>
		public int issue;
		public byte state;

		public GrowGiftState()
		{
		}
	}

	//""红包口令信息""
	public class RedEnvelopeInfo
	{
		/// <summary>
		/// No explicit constructor is declared, so the implicit parameterless one is used.
		/// </summary>
		public long id;
		public string name;
		public short type;
		/// <summary>
		/// count and max are int. Both default to 0, so a check such as count &lt; max is false
		/// until they are set.
		/// </summary>
		public int count;
		public int max;
	}

	// ""商人抢购数据信息""
	public class PeopleBuyInfo
	{
		public int id;
		public int type;
		public int grid_id;
		public int num;
		/// <summary>
		/// discount is a byte from 0 to 255. price and exchange_id are int.
		/// </summary>
		public byte discount;
		public int anon;
		public int price;
		public int exchange_id;
	}

	// ""单笔累计充值消费信息"""
	public class CumulativeRechargeConsumeInfo
	{
		public int recharge_consume_num; // 充值/消费数量（消费类型充值显示0）
		public byte grades; // 累计档次累计到了第几个档位
		public byte rec_grades; // 领取的档次

		public CumulativeRechargeConsumeInfo()
		{
		}
	}

	// ""连充活动信息"""
	public class ContinueRechargeInfo
	{
		public int cost_coin; // 消费的元宝
		/// <summary>
		/// cur_step is a short but max_step is a byte. Comparing them promotes both to int.
		/// </summary>
		public short cur_step; // 当前所处档位
		public byte max_step; // 配置表中有的最大档数
		public byte status; // 领取状态
	}
	
	public class ActivitySurplusNum
	{
		public int activity_id;
		/// <summary>
		/// Defaults to 0 until assigned.
		/// </summary>
		public int surplus;
	}

	// 活动排行返回信息
	public class TimeActivityRank
	{
		/// <summary>
		/// my_rank stays valid even when players is null.
		/// </summary>
		public int my_rank;
		public RankPlayerPower[] players;
	}
	
	/// <summary>
	/// 超级团购信息
	/// </summary>
	public class ActInfo
	{
		public long id;
		public int index;
		public int target;
		/// <summary>
		/// For a displayed ratio, cast before dividing. With progress 3 and target 4, integer
		/// division gives 0, while (float)progress / target gives 0.75. A target of 0 throws in
		/// integer division.
		/// </summary>
		public int progress;
		public byte reward_status;

	}
}
