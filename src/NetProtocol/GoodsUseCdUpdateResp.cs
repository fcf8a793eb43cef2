namespace NetProtocol
{
	/// <summary>
	/// One item's new cooldown entry; the time unit is seconds.
	/// </summary>
	public class GoodsUseCdUpdateResp
	{
		// cfg_id，商品id，time:上次使用时间, uint: 秒
		public GoodsUseCd goods;
	}
}
