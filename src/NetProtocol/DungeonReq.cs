/*
 * Declares dungeon and adventure request classes, most empty and the rest holding a few ids,
 * layers or counts. Layer fields differ in width: DungeonEnterReq.dungeon_layer and
 * DungeonFirstPassAwardReq.layer are short, while DungeonMainLineOneKeyReq.layer is a byte, so a
 * layer above 255 cannot travel through the latter. No request checks its values.
 */
namespace NetProtocol
{
	public class AdventureBuyEnergyReq
	{
		public short type;
		/// <summary>
		/// type and num are short, so num stops at 32767.
		/// </summary>
		public short num;

		public AdventureBuyEnergyReq()
		{
		}
	}

	public class AdventureQueryAllReq
	{
		/// <summary>
		/// page and rows are bytes, the same type as PageInfo.cur_page and PageInfo.rows, and
		/// neither can exceed 255.
		/// </summary>
		public byte page;
		public byte rows;

		public AdventureQueryAllReq()
		{
		}
	}

	public class DungeonAdventureInviteReq
	{
		public DungeonAdventureInviteReq()
		{
		}
	}

	public class DungeonAdventureResponseReq
	{
		public int adventure_id;
		/// <summary>
		/// owner_id is long and adventure_id is int, the same types as in
		/// DungeonAdventureInviteResp, so both copy across without a cast.
		/// </summary>
		public long owner_id;

		public DungeonAdventureResponseReq()
		{
		}
	}

	public class DungeonChonglouBuffReq
	{
		public byte type;

		public DungeonChonglouBuffReq()
		{
		}
	}

	public class DungeonChonglouOneKeyFinishFinishReq
	{
		public DungeonChonglouOneKeyFinishFinishReq()
		{
		}
	}

	public class DungeonChonglouOneKeyFinishReq
	{
		public DungeonChonglouOneKeyFinishReq()
		{
		}
	}

	public class DungeonChonglouResetReq
	{
		public DungeonChonglouResetReq()
		{
		}
	}

	public class DungeonChonglouVipAddResetTimesReq
	{
		public DungeonChonglouVipAddResetTimesReq()
		{
		}
	}

	public class DungeonEnterReq
	{
		public int dungeon_id;
		public short dungeon_layer;

		public DungeonEnterReq()
		{
		}
	}

	public class DungeonFirstPassAwardReq
	{
		public int dungeon;
		public short layer;

		public DungeonFirstPassAwardReq()
		{
		}
	}

	public class DungeonGuildSingleRewardReq
	{
		public int dungeon_id;

		public DungeonGuildSingleRewardReq()
		{
		}
	}

	public class DungeonInfoReq
	{
		public DungeonInfoReq()
		{
		}
	}

	public class DungeonLeaveReq
	{
		public DungeonLeaveReq()
		{
		}
	}

	public class DungeonMainLineAwardReq
	{
		public short chapter;
		public byte type;

		public DungeonMainLineAwardReq()
		{
		}
	}

	public class DungeonMainLineOneKeyReq
	{
		public int dungeon;
		public byte layer;
		/// <summary>
		/// times is a short, so one request cannot ask for more than 32767.
		/// </summary>
		public short times;

		public DungeonMainLineOneKeyReq()
		{
		}
	}

	public class DungeonMainLineResetReq
	{
		public int dungeon_id;

		public DungeonMainLineResetReq()
		{
		}
	}

	public class DungeonMainLineTransferBossReq
	{
		public short chapter;

		public DungeonMainLineTransferBossReq()
		{
		}
	}

	public class DungeonMainLineTransferReq
	{
		public short chapter;
		public short line;

		public DungeonMainLineTransferReq()
		{
		}
	}

	public class DungeonPickedReq
	{
		public DungeonPickedReq()
		{
		}
	}

	public class DungeonTeamBossRewardReq
	{
		/// <summary>
		/// selected is a byte, the same type as DungeonTeamBossRewardResp.selected.
		/// </summary>
		public byte selected;

		public DungeonTeamBossRewardReq()
		{
		}
	}

	public class EnterAdventureReq
	{
		public long player_id;
		/// <summary>
		/// player_id and adven_id are both long.
		/// </summary>
		public long adven_id;

		public EnterAdventureReq()
		{
		}
	}

	public class EnterNextChonglouReq
	{
		public EnterNextChonglouReq()
		{
		}
	}

	public class NextWaveMonReq
	{
		public NextWaveMonReq()
		{
		}
	}

	public class QuitBossMapReq
	{
		public QuitBossMapReq()
		{
		}
	}
}
