namespace NetProtocol
{
	public class DecomposeList
	{
		/// <summary>
		/// cfg_id is a long. num is a byte, capped at 255.
		/// </summary>
		public long cfg_id;
		public byte num;
		public byte bind;

		public DecomposeList()
		{
		}
	}

	public class GemstoneCellInfo
	{
		public int goods_id;
		/// <summary>
		/// cell and the flags are bytes.
		/// </summary>
		public byte cell;
		public byte is_open;
		public byte is_valid;

		public GemstoneCellInfo()
		{
		}
	}

	public class GemstoneColumnInfo
	{
		/// <summary>
		/// column and the flags are bytes.
		/// </summary>
		public byte column;
		public byte is_open;
		public byte is_valid;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		public GemstoneCellInfo[] cells;

		public GemstoneColumnInfo()
		{
		}
	}

	public class GiftTypeNumIsbind
	{
		public int type;
		/// <summary>
		/// num is an int here, while DecomposeList.num is a byte.
		/// </summary>
		public int num;
		public byte is_bind;

		public GiftTypeNumIsbind()
		{
		}
	}

	public class GodArmorInfo
	{
		public int id;
		public byte active_status;
		/// <summary>
		/// lv and max_lv are short, and current_star is a byte.
		/// </summary>
		public short lv;
		public short max_lv;
		public byte current_star;
		public int power;

		public GodArmorInfo()
		{
		}
	}
}
