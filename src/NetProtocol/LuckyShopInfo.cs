namespace NetProtocol
{
	/// <summary>
	/// One lucky shop purchase: buyer, item, count, binding and time.
	/// </summary>
	public class LuckyShopInfo
	{
		// 角色id
		public long player_id;
		// 幸运商店的商品id
		public long shopid;
		// 商品物品id
		public long goodsid;
		// 数量
		public int number;
		// 绑定状态
		public byte bind;
		// 购买时间
		public int buy_time;
		// 商人名称
		public string shop_name;
		// 玩家名称
		public string player_name;
	}
}
