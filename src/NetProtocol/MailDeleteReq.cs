/*
 * Array of long mail ids, allowing several in one request.
 */
namespace NetProtocol
{
	public class MailDeleteReq
	{
		// 邮件id
		public long[] mail_id;
	}
}
