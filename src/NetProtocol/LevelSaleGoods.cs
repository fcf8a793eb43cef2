namespace NetProtocol
{
	/// <summary>
	/// Level sale entry with discount, bought flag and prices.
	/// </summary>
	public class LevelSaleGoods
	{
		// 商店ID
		public long shopid;
		// 等级
		public int level;
		// 打多少折
		public int discount;
		// 是否购买
		public byte is_buy;
		// 商品信息
		public Gnb goods;
		// 价格
		public Currency[] currency;
	}
}
