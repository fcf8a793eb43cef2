namespace NetProtocol
{
	/// <summary>
	/// A value of 0 means never claimed or never challenged.
	/// </summary>
	public class GuildManorAwardStateResp
	{
		// 上次领取的时间, 如果是0为，还没领取过
		public int last_take;
		// 上次挑战boss的时间， 如果是0为，还没挑战过
		public int last_boss;
	}
}
