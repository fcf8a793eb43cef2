// Rank messages and structures, written from their callers: public fields in wire order.
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	public class RankGuildLevelResp
	{
	}

	public class RankPlayerPower
	{
		public long id;
		public int rank;
		public int power;
		public int level;
		public int career;
		public string guild_name;
		public string name;
		public int vip;
		public int card;
	}

	public class RankPowerByPcReq
	{
	}

	public class RankPowerReq
	{
		public short page;
		public byte type;
	}

	public class RankPowerResp
	{
		public int rank;
		public int type;
		public int total;
		public short page;
		public RankPlayerPower[] lists;
	}
}
