// Wing messages and structures, written from their callers: public fields in wire order.
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	public class WingActInfoResp
	{
		public int act_id;
		public WingActInfo[] activity_infos;
	}

	public class WingActRewardReq
	{
		public short id;
	}

	public class WingActiveNewReq
	{
		public int cfg_id;
		public int active_type;
	}

	public class WingActiveNewResp
	{
		public int status;
	}

	public class WingActiveResp
	{
		public int status;
	}

	public class WingDressNewReq
	{
		public int cfg_id;
	}

	public class WingGetReq
	{
		public long id;
	}

	public class WingGetResp
	{
		public int valid_time;
		public int cur_progress;
		public int status;
		public long cfg_id;
	}

	public class WingPracticeReq
	{
		public int type;
	}

	public class WingPracticeResp
	{
		public int cur_progress;
	}

	public class WingPreviewNewReq
	{
		public long cfg_id;
	}

	public class WingPreviewNewResp
	{
		public int cfg_id;
		public WingFightNum fight_num;
		public WingFightNum default_fight_num;
	}

	public class WingQueryAllNewReq
	{
	}

	public class WingQueryAllNewResp
	{
		public ActiveWing[] wings;
		public WingFightNum fight_num;
	}

	public class WingQueryByIdNewReq
	{
		public long cfg_id;
	}

	public class WingQueryByIdNewResp
	{
		public ActiveWing wing;
		public WingFightNum fight_num;
	}

	public class WingStarNewReq
	{
		public int cfg_id;
	}

	public class WingStarNewResp
	{
	}

	public class WingUpgradeNewResp
	{
	}

	public class WingUpgradeReq
	{
		public int cfg_id;
		/// <summary>
		/// A byte, so it holds 0 to 255.
		/// </summary>
		public byte upgrade_type;
	}

	public class ActiveWing
	{
		public int status;
		public int times;
		public int cur_star;
		/// <summary>
		/// cur_lv is the only float among the wing fields; every other counter is an int.
		/// </summary>
		public float cur_lv;
		public long id;
		/// <summary>
		/// cfg_id is a long here and in WingGetResp, WingPreviewNewReq and WingQueryByIdNewReq. It
		/// is an int in the activate, dress, star and upgrade requests and in WingPreviewNewResp,
		/// so a value read here must fit in an int before it goes into those.
		/// </summary>
		public long cfg_id;
	}

	public class WingFightNum
	{
		public int total;
	}

	/// <summary>
	/// Adds no fields of its own beyond those of MountActivityInfo.
	/// </summary>
	public class WingActInfo : MountActivityInfo
	{
	}

	/// <summary>
	/// 26020 is also MountProtocol.WingActInfoRespCode.
	/// </summary>
	[Cmd(26020, typeof(WingActInfoResp))]
	class WingActInfoRespCommand : Command { }
}
