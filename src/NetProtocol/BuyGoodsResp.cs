namespace NetProtocol
{
	/// <summary>
	/// result below 1 is a failure for some other reason; 1 is success; 2 to 5 are specific
	/// failures.
	/// </summary>
	public class BuyGoodsResp
	{
		// <1 其他原因失败 =1 成功 =2 钱币不足 =3 玩家背包无空间放相应物品 =4 与领地，公会无关 =5 和物品的需求门槛相关
		public byte result;
	}
}
