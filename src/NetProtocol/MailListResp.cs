namespace NetProtocol
{
	/// <summary>
	/// A page of mail with the unread count.
	/// </summary>
	public class MailListResp
	{
		// 目标列表类型：1：未读 2：已读 对应(1 2 3 4   7 8分类)
		public byte type;
		// 请求的邮件的页码
		public int curpage;
		// 总页数
		public int totalpage;
		// 邮件未读数量
		public int unread;
		// 邮件内容，信件
		public MailInfo[] list;
	}
}
