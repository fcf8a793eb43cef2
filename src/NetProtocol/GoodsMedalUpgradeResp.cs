namespace NetProtocol
{
	/// <summary>
	/// status 0 is success; 1 to 4 are failures.
	/// </summary>
	public class GoodsMedalUpgradeResp
	{
		// 返回结果(0成功,1勋章已激活，2领奖道具不足 3使用道具未激活的签名 4升级失败)
		public byte status;
	}
}
