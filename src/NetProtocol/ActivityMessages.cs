// Activity messages and structures, written from their callers: public fields in wire order.
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	public class GemstoneActivityInfoResp
	{
		public GemstoneActivityInfo[] activity_infos;
	}

	public class GemstoneActivityRewardReq
	{
		public short id;
	}

	public class KillBossActivityInfoResp
	{
		public KillBossActInfo[] activity_infos;
	}

	public class KillBossActivityRewardReq
	{
		public short id;
	}

	public class KillSpecialBossActivityInfoResp
	{
		public int id;
		public int boss_id;
		public long next_start_time;
		public int is_die;
		public long end_time;
		public long start_time;
		public int status;
	}

	/// <summary>
	/// panel_id is a byte, 0 to 255, while panel_type is a full int.
	/// </summary>
	public class PanelButtonPushReq
	{
		public byte panel_id;
		public int panel_type;
	}

	/// <summary>
	/// This type and KillBossActInfo add nothing to MountActivityInfo, so they share its fields and
	/// field order. A change there changes both.
	/// </summary>
	public class GemstoneActivityInfo : MountActivityInfo
	{
	}

	public class KillBossActInfo : MountActivityInfo
	{
	}

	/// <summary>
	/// Only the three response types are bound here. The request types, PanelButtonPushReq
	/// included, have no code in this file.
	/// </summary>
	[Cmd(26015, typeof(GemstoneActivityInfoResp))]
	class GemstoneActivityInfoRespCommand : Command { }

	[Cmd(26017, typeof(KillBossActivityInfoResp))]
	class KillBossActivityInfoRespCommand : Command { }

	[Cmd(26021, typeof(KillSpecialBossActivityInfoResp))]
	class KillSpecialBossActivityInfoRespCommand : Command { }
}
