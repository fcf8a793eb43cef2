/*
 * Holds an array of mail ids whose attachments are requested together.
 */
namespace NetProtocol
{
	public class BatchMailGetattachmentReq
	{
		// 提取附件的邮件Id
		public long[] mail_ids;
	}
}
