namespace NetProtocol
{
	/// <summary>
	/// type 0 lists members, 1 lists applicants.
	/// </summary>
	public class MemberListResp
	{
		// 0成员列表 1申请列表
		public byte type;
		// 成员列表
		public MemberInfo[] list;
	}
}
