namespace NetProtocol
{
	/// <summary>
	/// Strengthens one item; status 0 is normal, 1 is strengthening with a mark.
	/// </summary>
	public class GoodsStrengthenEquipReq
	{
		// 装备唯一ID
		public long id;
		// 强化状态 强化状态 0强化 1做记号强化
		public byte status;
		// 强化类型
		public long type;
	}
}
