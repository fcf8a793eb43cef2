/*
 * Carries the long id of the mail being read.
 */
namespace NetProtocol
{
	public class MailReadReq
	{
		// 邮件id
		public long mail_id;
	}
}
