namespace NetProtocol
{
	/// <summary>
	/// status 0 turns review off, 1 turns it on.
	/// </summary>
	public class OpenCheckReq
	{
		// 开启审核 0/1是否开启审核，0关闭，1开启
		public byte status;
	}
}
