namespace NetProtocol
{
	/// <summary>
	/// The class name is spelled Corss. Other code refers to it by that spelling.
	/// </summary>
	public class CorssFightRegisterCdResp
	{
		public int time;

		public CorssFightRegisterCdResp()
		{
		}
	}

	public class CrossFightMyInfoResp
	{
		public byte kingdom;
		/// <summary>
		/// The t_ counters and stone are short, capped at 32767, while the h_ and p_ counters are
		/// int.
		/// </summary>
		public short t_kill;
		public short t_assist;
		public short t_stone;
		public short stone;
		public int h_kill;
		public int h_assist;
		public int h_stone;
		public int p_kill;
		public int p_assist;
		public int p_stone;

		public CrossFightMyInfoResp()
		{
		}
	}

	public class CrossFightRegisterResp
	{
		public short id;
		public byte state;
		/// <summary>
		/// index is a short and time is an int.
		/// </summary>
		public short index;
		public int time;

		public CrossFightRegisterResp()
		{
		}
	}

	public class CrossFightResultResp
	{
		public byte winner;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		public FightPlayerResult[] players;

		public CrossFightResultResp()
		{
		}
	}

	public class CrossFightSceneHonorResp
	{
		/// <summary>
		/// Both values are int.
		/// </summary>
		public int red_honor;
		public int blue_honor;

		public CrossFightSceneHonorResp()
		{
		}
	}

	public class CrossFightSceneStateResp
	{
		public byte type;
		/// <summary>
		/// end_time is an int.
		/// </summary>
		public int end_time;

		public CrossFightSceneStateResp()
		{
		}
	}

	public class CrossFightStateResp
	{
		public byte is_open;

		public CrossFightStateResp()
		{
		}
	}
}
