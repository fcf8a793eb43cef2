namespace NetProtocol
{
	/// <summary>
	/// result 0 success; donate is the new value for the type; count is the remaining donations.
	/// </summary>
	public class DonateCurrencyResp
	{
		// 捐献类型
		public byte type;
		// 当日捐献数量
		public int amount;
		// 捐献结果:0成功吧，1钱币不足，2虚拟物品id错误, 3捐献次数不足
		public byte result;
		// 成功后返回捐献之后的新值，type=0 捐献出元宝， type=1  捐献钱币数量， type=2 捐献物品数量
		public int donate;
		// 每日捐献剩余次数
		public byte count;
	}
}
