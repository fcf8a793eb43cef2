/*
 * Carries one long id of the mail to take attachments from.
 */
namespace NetProtocol
{
	public class MailGetattachmentReq
	{
		// 提取附件的邮件Id
		public long mail_id;
	}
}
