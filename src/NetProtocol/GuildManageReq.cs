namespace NetProtocol
{
	/// <summary>
	/// type 1 disbands, 2 renames, 3 impeaches.
	/// </summary>
	public class GuildManageReq
	{
		// 动作类型 1.解散 2.修改名称 3.弹劾 (暂时搁置)
		public byte type;
	}
}
