/*
 * Declares the entry classes that dungeon replies embed, all plain public fields behind empty
 * constructors. CursIndex, GoodsIndex, IndexTypeNum, MainLineChapterInfo and OutdoorLineInfo each
 * pair a key with an inner array, so a reply is read top-down and each array may be null. TypeNum,
 * an int type with an int num, is the shared leaf of several reward lists.
 */
namespace NetProtocol
{
	public class AdventureInfo
	{
		public int time;
		public long id;
		/// <summary>
		/// boss_info and player_info are separate objects, each null until assigned.
		/// </summary>
		public BossInfo boss_info;
		public AdventurePlayerInfo player_info;

		public AdventureInfo()
		{
		}
	}

	public class AdventurePlayerInfo
	{
		public long id;
		public short level;
		public short sex;
		public short career;
		public byte vip;
		public string name;

		public AdventurePlayerInfo()
		{
		}
	}

	public class BossInfo
	{
		public long id;
		/// <summary>
		/// cfg_boss_id is long; cur_hp and max_hp are int, and nothing here keeps cur_hp at or
		/// below max_hp.
		/// </summary>
		public long cfg_boss_id;
		public int cur_hp;
		public int max_hp;

		public BossInfo()
		{
		}
	}

	public class CursIndex
	{
		public byte index;
		public TypeNum[] curs;

		public CursIndex()
		{
		}
	}

	public class DungeonDetailInfo
	{
		public int dungeon_id;
		public int dungeon_type;
		public byte daily_count;
		/// <summary>
		/// daily_count and accomplished are bytes, 0 to 255.
		/// </summary>
		public byte accomplished;

		public DungeonDetailInfo()
		{
		}
	}

	public class DungeonLayer
	{
		public int dungeon_id;
		/// <summary>
		/// layer is a byte here while DungeonEnterReq and DungeonFirstPassAwardReq carry layers as
		/// short, so layers above 255 cannot appear in this entry.
		/// </summary>
		public byte layer;
		public short time;

		public DungeonLayer()
		{
		}
	}

	public class FirstPassAwardState
	{
		public int dungeon;
		public short layer;
		public byte is_award;

		public FirstPassAwardState()
		{
		}
	}

	public class GoodsIndex
	{
		public byte index;
		public TeamBossGoods[] goods;

		public GoodsIndex()
		{
		}
	}

	public class IdTimes
	{
		public int dungeon_id;
		public byte times;

		public IdTimes()
		{
		}
	}

	public class IndexTypeNum
	{
		public short index;
		public TypeNum[] reward;

		public IndexTypeNum()
		{
		}
	}

	public class LineInfo
	{
		public short line;
		/// <summary>
		/// player_count is a short, so it stops at 32767.
		/// </summary>
		public short player_count;
		public byte line_info;

		public LineInfo()
		{
		}
	}

	public class MainLineAward
	{
		public TypeNum[] awards;

		public MainLineAward()
		{
		}
	}

	public class MainLineAwardInfo
	{
		public byte chapter;
		public byte award_state;

		public MainLineAwardInfo()
		{
		}
	}

	public class MainLineChapterInfo
	{
		public byte chapter;
		public DungeonLayer[] dungeon_layers;

		public MainLineChapterInfo()
		{
		}
	}

	public class MonProgreeInfo
	{
		public int mon_doc_id;
		public short sum;
		/// <summary>
		/// sum and progress are shorts, and nothing here keeps progress at or below sum.
		/// </summary>
		public short progress;

		public MonProgreeInfo()
		{
		}
	}

	public class OutdoorLineInfo
	{
		public short chapter;
		public LineInfo[] lines;

		public OutdoorLineInfo()
		{
		}
	}

	public class PageInfo
	{
		public byte cur_page;
		public byte total_page;
		public byte rows;

		public PageInfo()
		{
		}
	}

	public class TeamBossBest
	{
		public int score;
		public string name;

		public TeamBossBest()
		{
		}
	}

	public class TeamBossGoods
	{
		public int id;
		public int num;
		public byte is_bind;

		public TeamBossGoods()
		{
		}
	}

	public class TeamBossRank
	{
		public byte rank;
		public short num;
		/// <summary>
		/// num and dead are short and rank is a byte, so ranks run only from 0 to 255.
		/// </summary>
		public short dead;
		public string name;

		public TeamBossRank()
		{
		}
	}

	public class TypeNum
	{
		public int type;
		public int num;

		public TypeNum()
		{
		}
	}

	public class WordBossRankInfo
	{
		public short order;
		/// <summary>
		/// hurt is a long, so a total above int's 2147483647 still fits.
		/// </summary>
		public long hurt;
		public string nick_name;

		public WordBossRankInfo()
		{
		}
	}
}
