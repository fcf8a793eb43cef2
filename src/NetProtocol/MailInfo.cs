namespace NetProtocol
{
	/// <summary>
	/// state 0 unread to 3 deleted; time in seconds is fixed when created.
	/// </summary>
	public class MailInfo
	{
		// 邮件Id
		public long id;
		// 0:未读 1:已读 2:已提金 3:已删除
		public byte state;
		// 到期时间 unit:秒 创建时就设置不变
		public int time;
		// 回购状态 1已回购 2未回购
		public byte repurchase_status;
		// 邮件标题
		public string tilte;
		// 邮件内容
		public string content;
		// 附件
		public AttachmentInfo[] attachments;
	}
}
