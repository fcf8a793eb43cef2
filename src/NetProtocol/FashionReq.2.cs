namespace NetProtocol
{
	public class DressFashionReq
	{
		public int id;

		public DressFashionReq()
		{
		}
	}

	public class FashionActiveReq
	{
		public int id;
		/// <summary>
		/// way and cost_way are bytes, and day is an int.
		/// </summary>
		public byte way;
		public int day;
		public byte cost_way;

		public FashionActiveReq()
		{
		}
	}

	public class FashionHiddenReq
	{
		/// <summary>
		/// A byte, matching FashionHiddenResp.hidden_status.
		/// </summary>
		public byte hidden_status;

		public FashionHiddenReq()
		{
		}
	}

	public class FashionInfoReq
	{
		/// <summary>
		/// Has no fields.
		/// </summary>
		public FashionInfoReq()
		{
		}
	}
}
