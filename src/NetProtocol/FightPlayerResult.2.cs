namespace NetProtocol
{
	public class FightPlayerResult
	{
		/// <summary>
		/// rank is a byte, capped at 255.
		/// </summary>
		public byte rank;
		public long id;
		public int honor;
		public int point;
		public int h_stone;
		public int h_kill;
		public int h_assist;
		public int h_rank;
		public byte kingdom;
		/// <summary>
		/// server_no, vip and card are short.
		/// </summary>
		public short server_no;
		public short vip;
		public short card;
		public string name;

		public FightPlayerResult()
		{
		}
	}
}
