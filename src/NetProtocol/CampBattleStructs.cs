/*
 * Declares the entry classes that camp battle replies hold in arrays; each only stores public
 * fields, all 0 or null until set.
 */
namespace NetProtocol
{
	public class CampBattleGuildInfo
	{
		public long id;
		public short rank;
		public long damage;
		public string name;

		public CampBattleGuildInfo()
		{
		}
	}

	public class PosInfo
	{
		public byte pos;
		public PlayerAllInfo info;

		public PosInfo()
		{
		}
	}

	public class RankType
	{
		public short num;
		public byte no;
		public byte vip;
		public string name;

		public RankType()
		{
		}
	}
}
