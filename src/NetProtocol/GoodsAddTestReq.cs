/*
 * Carries one long goods configuration id and nothing else.
 */
namespace NetProtocol
{
	public class GoodsAddTestReq
	{
		// 物品cfgid
		public long goods_id;
	}
}
