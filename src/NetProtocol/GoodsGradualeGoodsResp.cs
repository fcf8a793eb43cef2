/*
 * Returns a byte result and the long id of the target.
 */
namespace NetProtocol
{
	public class GoodsGradualeGoodsResp
	{
		// 返回结果(1成功，2失败)
		public byte result;
		// 要成长成的物品Id
		public long dest_id;
	}
}
