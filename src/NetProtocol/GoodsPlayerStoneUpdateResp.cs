namespace NetProtocol
{
	/// <summary>
	/// Gem updates; flag 0 means add, 1 means replace.
	/// </summary>
	public class GoodsPlayerStoneUpdateResp
	{
		// 0添加 1替换
		public byte flag;
		// 物品包裹信息(replace)
		public GoodsInfoList[] goods_list;
	}
}
