namespace NetProtocol
{
	/// <summary>
	/// status 1 is success; the other codes listed above name failures, running from 2 up to 92.
	/// </summary>
	public class GoodsUseGoodsResp
	{
		// 物品唯一ID
		public long goods_id;
		// 1使用成功，2物品不存在，5背包满，10使用次数超过限制，20VIP1开启，30今日已领取 33宝石栏打满 34 宝石栏数量上限 35非免费领取 36领取次数上限 37之前VIP已经领取过了 45 该物品不是炼炉 46 背包没位置 57 你已经拥有这个武将 87 作用对象不匹配 74 物品不是开服礼包（不是天赐洪流）  77 该物品没有冷却时间 78 目前时间内不能使用此物品 79 没有冷却时间 80 使用物品超出冷却时间 81 物品不是续费礼包 91 图纸开启次数已达上限 92 武将开启次数已达上限
		public byte status;
	}
}
