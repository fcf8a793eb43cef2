namespace NetProtocol
{
	/// <summary>
	/// flag 0 means add the items, 1 means replace them.
	/// </summary>
	public class GoodsPlayerGoodsUpdateResp
	{
		// 0 添加 1 替换
		public byte flag;
		// 物品包裹信息(replace)
		public GoodsInfoList[] goods_list;
	}
}
