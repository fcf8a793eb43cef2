/*
 * Byte result, the mail's long id, and a byte attachment position code.
 */
namespace NetProtocol
{
	public class MailGetattachmentResp
	{
		// 操作结果（0成功，1邮件不存在，2包裹已满，3附件为空，4收取材料不符合条件，5保存数据库失败）
		public byte result;
		// 邮件ID
		public long mail_id;
		// 附件类型，对应CS层PlayerMail接口类型值（1角色，2副本，3扫荡）
		public byte position;
	}
}
