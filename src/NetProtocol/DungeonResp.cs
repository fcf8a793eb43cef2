/*
 * Declares dungeon, adventure and boss reply classes as public fields with empty constructors.
 * Their lists use the dungeon structs, some nested two deep, such as DungeonRewardResp, whose
 * CursIndex and GoodsIndex entries each hold their own TypeNum or TeamBossGoods array. Every array
 * and object field is null until assigned, so readers check each level. Layer numbers appear in
 * different widths, short in most replies and byte inside DungeonLayer, which sets the range each
 * can carry.
 */
namespace NetProtocol
{
	public class AdventureActiveResp
	{
		public string boss_name;

		public AdventureActiveResp()
		{
		}
	}

	public class AdventureBuyEnergyResp
	{
		public short result;

		public AdventureBuyEnergyResp()
		{
		}
	}

	public class AdventureQueryAllResp
	{
		public int energy_val;
		public byte buy_time;
		public byte join_reward_times;
		public byte max_join_reward_times;
		/// <summary>
		/// page is a single PageInfo whose byte fields keep cur_page, total_page and rows at 255 or
		/// below.
		/// </summary>
		public PageInfo page;
		public AdventureInfo[] adventure_list;

		public AdventureQueryAllResp()
		{
		}
	}

	public class ChonglouSkipLayersResp
	{
		public short skip_from;
		public short skip_to;
		/// <summary>
		/// reward lists TypeNum pairs of int type and int num; skip_from and skip_to are shorts,
		/// and nothing here keeps skip_from below skip_to.
		/// </summary>
		public TypeNum[] reward;

		public ChonglouSkipLayersResp()
		{
		}
	}

	public class DungeonAccmplishedResp
	{
		public int dungeon_id;
		/// <summary>
		/// time and star are short here and in DungeonRewardResp.
		/// </summary>
		public short time;
		public short star;

		public DungeonAccmplishedResp()
		{
		}
	}

	public class DungeonAdventureInfoResp
	{
		public int cur_damage;
		public int damage;
		public byte is_invite;
		public string find_name;

		public DungeonAdventureInfoResp()
		{
		}
	}

	public class DungeonAdventureInviteResp
	{
		public int adventure_id;
		public long owner_id;
		public int level;
		public string player_name;
		public string adventure_name;

		public DungeonAdventureInviteResp()
		{
		}
	}

	public class DungeonBossTimesResp
	{
		/// <summary>
		/// Each IdTimes pairs an int dungeon_id with a byte times, so a count above 255 does not
		/// fit.
		/// </summary>
		public IdTimes[] times;

		public DungeonBossTimesResp()
		{
		}
	}

	public class DungeonChonglouBuffResp
	{
		public int time;
		public byte level;
		/// <summary>
		/// power is an int while level is a byte.
		/// </summary>
		public int power;

		public DungeonChonglouBuffResp()
		{
		}
	}

	public class DungeonChonglouInfoResp
	{
		public short layer;

		public DungeonChonglouInfoResp()
		{
		}
	}

	public class DungeonChonglouLayerResp
	{
		public short layer;

		public DungeonChonglouLayerResp()
		{
		}
	}

	public class DungeonChonglouNodeAcomplishedResp
	{
		public short layer;

		public DungeonChonglouNodeAcomplishedResp()
		{
		}
	}

	public class DungeonChonglouStateResp
	{
		/// <summary>
		/// current and max are short and nothing keeps current at or below max; current_times,
		/// reset_times and vip_reset_times are bytes.
		/// </summary>
		public short current;
		public byte current_times;
		public short max;
		public byte reset_times;
		public byte vip_reset_times;
		public int last_finish_time;
		public int final_finish_time;
		public TypeNum[] total_award;
		/// <summary>
		/// Each IndexTypeNum pairs a short index with its own TypeNum array, forming a two-level
		/// list kept apart from the flat total_award.
		/// </summary>
		public IndexTypeNum[] layers_reward;

		public DungeonChonglouStateResp()
		{
		}
	}

	public class DungeonChonglouVipAddResetTimesResp
	{
		public byte res;

		public DungeonChonglouVipAddResetTimesResp()
		{
		}
	}

	public class DungeonEnterResp
	{
		public int dungeon_id;
		public short dungeon_layer;

		public DungeonEnterResp()
		{
		}
	}

	public class DungeonExtraDataResp
	{
		public short extra_1;
		public short extra_2;

		public DungeonExtraDataResp()
		{
		}
	}

	public class DungeonFirstPassAwardResp
	{
		/// <summary>
		/// Each FirstPassAwardState carries an int dungeon, a short layer and a byte is_award.
		/// </summary>
		public FirstPassAwardState[] dungeons;

		public DungeonFirstPassAwardResp()
		{
		}
	}

	public class DungeonGuildSingleStateResp
	{
		public short time;
		public short wave;
		public short max;
		public int dungeon_id;

		public DungeonGuildSingleStateResp()
		{
		}
	}

	public class DungeonGuildSingleUnrewardResp
	{
		/// <summary>
		/// Entries are ints, the same type as DungeonGuildSingleRewardReq.dungeon_id.
		/// </summary>
		public int[] dungeon_ids;

		public DungeonGuildSingleUnrewardResp()
		{
		}
	}

	public class DungeonInfoResp
	{
		public DungeonDetailInfo[] dungeon_detail_infos;

		public DungeonInfoResp()
		{
		}
	}

	public class DungeonLeaveResp
	{
		public int dungeon_id;
		public short dungeon_layer;

		public DungeonLeaveResp()
		{
		}
	}

	public class DungeonMainLineAwardResp
	{
		public byte result;

		public DungeonMainLineAwardResp()
		{
		}
	}

	public class DungeonMainLineInfoResp
	{
		public byte current_chapter;
		/// <summary>
		/// vip_reset_times is short here but byte in DungeonChonglouStateResp, so the two fields do
		/// not share a range.
		/// </summary>
		public short vip_reset_times;
		public int next_onekey_time;
		/// <summary>
		/// Chapters nest DungeonLayer arrays, where each layer is a byte and each time a short.
		/// </summary>
		public MainLineChapterInfo[] chapters;
		public IdTimes[] daily_times;

		public DungeonMainLineInfoResp()
		{
		}
	}

	public class DungeonMainLineOneKeyResp
	{
		public int dungeon;
		/// <summary>
		/// Each MainLineAward wraps its own TypeNum array, so awards is a list of lists.
		/// </summary>
		public MainLineAward[] awards;

		public DungeonMainLineOneKeyResp()
		{
		}
	}

	public class DungeonPickedResp
	{
		public TeamBossGoods[] goods;

		public DungeonPickedResp()
		{
		}
	}

	public class DungeonProgressResp
	{
		public MonProgreeInfo[] mon_progress_list;

		public DungeonProgressResp()
		{
		}
	}

	public class DungeonRewardResp
	{
		public short time;
		public short star;
		/// <summary>
		/// Each CursIndex and GoodsIndex carries a byte index and an inner array; nothing here
		/// makes the two outer arrays share indexes or lengths.
		/// </summary>
		public CursIndex[] curs;
		public GoodsIndex[] goods;

		public DungeonRewardResp()
		{
		}
	}

	public class DungeonStateTimeResp
	{
		public int dungeon_id;
		public short layer;
		public byte state;
		public int finish_time;

		public DungeonStateTimeResp()
		{
		}
	}

	public class DungeonTeamBossKillRankResp
	{
		public TeamBossRank[] rank;

		public DungeonTeamBossKillRankResp()
		{
		}
	}

	public class DungeonTeamBossOverResp
	{
		public byte result;
		public short time;
		public byte times;
		/// <summary>
		/// fastest and most are separate TeamBossBest objects, each an int score with a name, and
		/// either may be null.
		/// </summary>
		public TeamBossBest fastest;
		public TeamBossBest most;
		public TeamBossRank[] rank;

		public DungeonTeamBossOverResp()
		{
		}
	}

	public class DungeonTeamBossRewardResp
	{
		/// <summary>
		/// rest_times and selected are bytes; rewards uses TeamBossGoods, the same entry type as
		/// DungeonPickedResp.goods.
		/// </summary>
		public byte rest_times;
		public byte selected;
		public TeamBossGoods[] rewards;

		public DungeonTeamBossRewardResp()
		{
		}
	}

	public class DungeonTeamBossStateResp
	{
		public int dungeon;
		/// <summary>
		/// wave and wave_count are int here, while DungeonGuildSingleStateResp holds its wave as
		/// short.
		/// </summary>
		public int wave;
		public int wave_count;
		public int end_time;
		public int wave_time;
		public int next_wave_time;

		public DungeonTeamBossStateResp()
		{
		}
	}

	public class DungeonWaveInfoResp
	{
		public short cur;
		public short max;

		public DungeonWaveInfoResp()
		{
		}
	}

	public class MainLineFirstPassResp
	{
		/// <summary>
		/// ids is a byte array, so each id is limited to 0 to 255.
		/// </summary>
		public byte[] ids;

		public MainLineFirstPassResp()
		{
		}
	}

	public class OutdoorLineInfoResp
	{
		public OutdoorLineInfo[] line_infos;

		public OutdoorLineInfoResp()
		{
		}
	}

	public class WorldBossRankResp
	{
		public WordBossRankInfo[] rank_list;
		/// <summary>
		/// rank_me is one entry kept apart from rank_list, so it can be set while the list is empty
		/// or null.
		/// </summary>
		public WordBossRankInfo rank_me;

		public WorldBossRankResp()
		{
		}
	}
}
