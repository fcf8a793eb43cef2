/*
 * Int count of new mails and an int notification time.
 */
namespace NetProtocol
{
	public class MailInfromNewResp
	{
		// 3日内的新邮件数量
		public int count;
		// 推送新邮件到目标玩家的时间
		public int infrom_time;
	}
}
