namespace NetProtocol
{
	/// <summary>
	/// status 0 success, 1 to 7 failures; also returns level and remaining tries.
	/// </summary>
	public class GoodsStrengthenEquipResp
	{
		// 请求装备强化操作Id 0成功 1强化等级上限 2强化石不足 3装备不存在 4不是装备 5衣服精华不足 6等级不够 7铜钱不足 
		public byte status;
		// 装备唯一ID
		public long id;
		// 强化等级
		public byte strengthen_level;
		// 今日剩余强化三次数量
		public byte remain_strengthen_num;
		// 本次强化结果，怎么夸事成功
		public GoodsPropertyList[] property_list;
	}
}
