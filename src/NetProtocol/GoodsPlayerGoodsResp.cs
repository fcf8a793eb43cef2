namespace NetProtocol
{
	/// <summary>
	/// Container counts and items; vip_cell is cells bought through VIP.
	/// </summary>
	public class GoodsPlayerGoodsResp
	{
		// 请求的位置
		public short location;
		// 背包格子
		public short use_cell;
		// 背包最大格子数
		public short max_cell;
		// VIP购买格子数
		public byte vip_cell;
		// 物品列表
		public GoodsInfoList[] goods_list;
	}
}
