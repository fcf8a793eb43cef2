/*
 * Returns a byte result code with the affected mail id.
 */
namespace NetProtocol
{
	public class MailReadResp
	{
		// 操作结果（0成功，1邮件不存在）
		public byte result;
		// 邮件ID
		public long mail_id;
	}
}
