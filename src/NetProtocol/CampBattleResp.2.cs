namespace NetProtocol
{
	public class CampBattleBossHpResp
	{
		/// <summary>
		/// cur and max are long. For a ratio, cast before dividing: with cur 250 and max 1000,
		/// integer division gives 0, and (double)cur / max gives 0.25. A max of 0 throws in integer
		/// division.
		/// </summary>
		public long cur;
		public long max;

		public CampBattleBossHpResp()
		{
		}
	}

	public class CampBattleEnterInfoResp
	{
		/// <summary>
		/// acc_time and join_time are int. x and y are short coordinates.
		/// </summary>
		public int acc_time;
		public int join_time;
		public short x;
		public short y;

		public CampBattleEnterInfoResp()
		{
		}
	}

	public class CampBattleFlagStatusResp
	{
		public long flag_own_gid;
		public long flag_invoke_player;
		public short flag_invoke_player_career;
		public byte flag_invoke_player_sex;
		public byte flag_invoke_player_lv;
		public short flag_invoke_player_x;
		public short flag_invoke_player_y;
		/// <summary>
		/// flag_invoke_time and battle_remain_time are long, but flag_own_time is int, so moving a
		/// value from the long fields into it needs a cast.
		/// </summary>
		public long flag_invoke_time;
		public long battle_remain_time;
		public int flag_own_time;
		/// <summary>
		/// Both strings are null until assigned.
		/// </summary>
		public string flag_own_gname;
		public string flag_invoke_player_name;

		public CampBattleFlagStatusResp()
		{
		}
	}

	public class CampBattleGuildRankResp
	{
		public CampBattleGuildInfo[] guilds;

		public CampBattleGuildRankResp()
		{
		}
	}

	public class CampBattleInvoteFightResp
	{
		/// <summary>
		/// A single byte status.
		/// </summary>
		public byte status;

		public CampBattleInvoteFightResp()
		{
		}
	}

	public class CampBattleKillRankResp
	{
		public RankType[] rank_list;

		public CampBattleKillRankResp()
		{
		}
	}

	public class CampBattleLordsResp
	{
		public PosInfo[] lords;

		public CampBattleLordsResp()
		{
		}
	}

	public class CampBattleMasterResp
	{
		public long id;
		public int time;
		public string name;

		public CampBattleMasterResp()
		{
		}
	}

	public class CampBattleNoticeCampStatusResp
	{
		public byte status;

		public CampBattleNoticeCampStatusResp()
		{
		}
	}

	public class CampBattleRankListResp
	{
		public RankType[] rank_list;

		public CampBattleRankListResp()
		{
		}
	}

	public class CampBattleStatusResp
	{
		public byte status;
		/// <summary>
		/// time is long here and in CampBattleTimeResp, but next_time in CampStageResp is int.
		/// </summary>
		public long time;

		public CampBattleStatusResp()
		{
		}
	}

	public class CampBattleStriverFlagResp
	{
		public byte status;

		public CampBattleStriverFlagResp()
		{
		}
	}

	public class CampBattleTimeResp
	{
		public long time;

		public CampBattleTimeResp()
		{
		}
	}

	public class CampStageResp
	{
		public byte stage;
		/// <summary>
		/// next_time is int. stage and can_reward are bytes.
		/// </summary>
		public int next_time;
		public byte can_reward;

		public CampStageResp()
		{
		}
	}
}
