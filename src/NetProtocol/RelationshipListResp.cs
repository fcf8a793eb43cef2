namespace NetProtocol
{
	/// <summary>
	/// type 0 allies, 1 enemies.
	/// </summary>
	public class RelationshipListResp
	{
		// 0盟友关系, 1敌对关系
		public byte type;
		// 对应的公会信息
		public RelationshipInfo[] list;
	}
}
