namespace NetProtocol
{
	public class FashionInfo
	{
		public int id;
		/// <summary>
		/// The status flags and type are bytes.
		/// </summary>
		public byte status;
		public byte is_cond_time_status;
		public byte is_cond_forever_status;
		public byte time_status;
		/// <summary>
		/// last_time is an int.
		/// </summary>
		public int last_time;
		public byte is_dress;
		public byte type;

		public FashionInfo()
		{
		}
	}
}
