namespace NetProtocol
{
	/// <summary>
	/// type 1 to 4 filters the list; page picks the page.
	/// </summary>
	public class MailListReq
	{
		// 邮件列表类型: 1：未读 2：已读 3：提过附件 4：未提过附件
		public byte type;
		// 邮件的页码
		public int page;
	}
}
