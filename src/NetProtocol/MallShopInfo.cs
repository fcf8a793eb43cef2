namespace NetProtocol
{
	/// <summary>
	/// Mall entry; hot_time earlier than now allows a free reset; person_rules is empty when there
	/// is no discount.
	/// </summary>
	public class MallShopInfo
	{
		// 状态是否开启，状态是否生效
		public long id;
		// 状态是否开启，状态是否生效
		public int index;
		// 商品ID
		public long goods_id;
		// 最大数量
		public int max_count;
		// 新品时间
		public int new_time;
		// 热卖时间(折扣重置时间)，客户端免费重置时间（ < 当前时间 则表示可以重置）
		public int hot_time;
		// 折扣,若无折扣则为空表示原价
		public RulesInfo person_rules;
		// 商城数量Id
		public RulesInfo shop_rules;
		// 以什么货币购买
		public WhichCurrencys[] which_currencys;
		// 购买条件
		public BuyConds[] buy_conds;
	}
}
