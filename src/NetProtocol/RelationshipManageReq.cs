namespace NetProtocol
{
	/// <summary>
	/// opear 1 to 5 picks the action applied to each of gids.
	/// </summary>
	public class RelationshipManageReq
	{
		// 动作类型：1.邀请盟友, 2.邀请仇人, 3.接受邀请, 4.拒绝邀请, 5.终止关系
		public byte opear;
		// 关系公会id
		public long[] gids;
	}
}
