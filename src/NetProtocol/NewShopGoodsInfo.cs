namespace NetProtocol
{
	/// <summary>
	/// Shop entry; can_buy 0 allows buying, 1 blocks it; includes the times bought and limit state.
	/// </summary>
	public class NewShopGoodsInfo
	{
		// 商城Id
		public int shop_goods_id;
		// 物品Id
		public long goods_id;
		// 数量
		public int number;
		// 是否绑定
		public byte bind;
		// 折扣，（折上折、会员折扣）
		public short discount;
		// 购买的次数,已经购买过多少次
		public int buy_times;
		// 购买限制 0可以买 1不能买
		public byte can_buy;
		// 限购状态
		public NumberLimit number_limit;
		// 物品名称
		public string shop_goods_name;
		// 货币种类与数量
		public ClientCurrency[] price;
		// 物品的购买条件
		public BuyConds[] buy_conds;
	}
}
