/*
 * Byte result code paired with a single long mail id.
 */
namespace NetProtocol
{
	public class MailDeleteResp
	{
		// 操作结果（0成功，1邮件不存在，4带附件邮件未读，5带附件邮件未提取附件）
		public byte result;
		// 邮件ID
		public long mail_id;
	}
}
