/*
 * Pairs a long configuration id with a long last-use time.
 */
namespace NetProtocol
{
	public class GoodsUseCd
	{
		// cfg_id
		public long cfg_id;
		// 上次使用时间
		public long time;
	}
}
