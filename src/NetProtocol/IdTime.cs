namespace NetProtocol
{
	/// <summary>
	/// Guild invitation with the guild id and invite time.
	/// </summary>
	public class IdTime
	{
		// 公会ID
		public long id;
		// 邀请时间
		public int time;
	}
}
