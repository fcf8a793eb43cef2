// Mount messages and structures, written from their callers: public fields in wire order.
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	/// <summary>
	/// GemstoneActivityInfo and KillBossActInfo derive from this type and add no fields of their
	/// own. Adding, removing or reordering a field here changes all three layouts.
	/// </summary>
	public class MountActivityInfo
	{
		public int id;
		public int p_state;
		public int a_state;
		/// <summary>
		/// progress and max are floats, unlike the int cur_progress in MountGetResp and
		/// MountPracticeResp.
		/// </summary>
		public float progress;
		public float max;
	}

	public class MountActivityInfoResp
	{
		public MountActivityInfo[] activity_infos;
	}

	public class MountActivityRewardReq
	{
		public short id;
	}

	public class MountGetReq
	{
		public long id;
	}

	public class MountGetResp
	{
		public long cfg_id;
		public int cur_progress;
		public int status;
		public int oper_type;
		public int star;
		public int point;
		public int today_practice_times;
		public int power;
	}

	/// <summary>
	/// type is an int here but a byte in MountSkillPracticeReq and MountSoulPracticeReq; each
	/// request keeps its own width.
	/// </summary>
	public class MountPracticeReq
	{
		public int type;
		public int item;
	}

	public class MountPracticeResp
	{
		public int cur_progress;
		public PracticeProgress[] progress_cris;
	}

	public class MountPutOnEquipReq
	{
		public int goods_id;
		public int mount_id;
		public int cell;
	}

	public class MountSkillPracticeReq
	{
		public byte type;
	}

	public class MountSoulPracticeReq
	{
		public int mount_id;
		public int item;
		public byte type;
	}

	public class MountSoulPracticeResp
	{
		public int lv;
		public int cur_progress;
		public int today_practice_times;
		public PracticeProgress[] progress_cris;
	}

	/// <summary>
	/// attrs come before souls here but after them in QueryMountSoulResp. This reply also holds a
	/// single MountSoul, where that one holds an array.
	/// </summary>
	public class MountSoulUpdateResp
	{
		public PlayerChangeInt64[] attrs;
		public MountSoul souls;
	}

	public class MountTakeOffEquipReq
	{
		public int goods_id;
	}

	public class MountUpDownRealReq
	{
		public int status;
	}

	public class MountUpDownResp
	{
		public int status;
		public int oper_type;
	}

	/// <summary>
	/// oper_type goes out as a byte here and comes back in MountUpDownResp as an int.
	/// </summary>
	public class MountUpDownWillingReq
	{
		public byte oper_type;
	}

	/// <summary>
	/// This type, QueryMountSkillReq and QueryMountSoulReq have no fields.
	/// </summary>
	public class QueryMountEquipAttrsResp
	{
	}

	public class QueryMountSkillReq
	{
	}

	public class QueryMountSkillResp
	{
		public int lv;
		public int stage;
		public int times;
		public int power;
	}

	public class QueryMountSoulReq
	{
	}

	public class QueryMountSoulResp
	{
		public MountSoul[] souls;
		public PlayerChangeInt64[] attrs;
	}

	public class MountSoul
	{
		public int mount_id;
		public int level;
		public int today_practice_times;
		public int xp;
		public int power;
		public PlayerChangeInt64[] attrs;
	}

	/// <summary>
	/// Every response type in this file is bound to a 26xxx code, and no request type is. The
	/// bindings are not listed in code order.
	/// </summary>
	[Cmd(26014, typeof(MountActivityInfoResp))]
	class MountActivityInfoRespCommand : Command { }

	[Cmd(26000, typeof(MountGetResp))]
	class MountGetRespCommand : Command { }

	[Cmd(26004, typeof(MountPracticeResp))]
	class MountPracticeRespCommand : Command { }

	[Cmd(26010, typeof(MountSoulPracticeResp))]
	class MountSoulPracticeRespCommand : Command { }

	[Cmd(26011, typeof(MountSoulUpdateResp))]
	class MountSoulUpdateRespCommand : Command { }

	[Cmd(26002, typeof(MountUpDownResp))]
	class MountUpDownRespCommand : Command { }

	[Cmd(26012, typeof(QueryMountEquipAttrsResp))]
	class QueryMountEquipAttrsRespCommand : Command { }

	[Cmd(26005, typeof(QueryMountSkillResp))]
	class QueryMountSkillRespCommand : Command { }

	[Cmd(26009, typeof(QueryMountSoulResp))]
	class QueryMountSoulRespCommand : Command { }
}
