/*
 * GoodsInfoList array replacing the role's store contents.
 */
namespace NetProtocol
{
	public class GoodsPlayerStoreUpdateResp
	{
		// 角色仓库包裹信息(replace)
		public GoodsInfoList[] goods_list;
	}
}
