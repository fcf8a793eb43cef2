namespace NetProtocol
{
	/// <summary>
	/// status 0 success, 1 failure; 2 and 3 are specific failures.
	/// </summary>
	public class GoodsStoneLockOperationResp
	{
		// id，宝石唯一ID
		public long id;
		// 锁定操作结果(0 成功 1 失败 2 未反锁定 3.宝石虎口没空间)
		public byte status;
	}
}
