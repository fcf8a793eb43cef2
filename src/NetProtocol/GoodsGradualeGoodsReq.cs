/*
 * Carries the long id of the growth gemstone.
 */
namespace NetProtocol
{
	public class GoodsGradualeGoodsReq
	{
		// 成长宝石id
		public long dest_id;
	}
}
