namespace NetProtocol
{
	/// <summary>
	/// The bid state, apply time and territory info entries.
	/// </summary>
	public class GuildManorInfoResp
	{
		// 领地Id
		public short manor_id;
		// 0未申请 时间错误时间
		public int apply_time;
		// 出价
		public int price;
		// 领地信息 0 占领方1攻击方 2 
		public ManorInfo[] manor_info;
	}
}
