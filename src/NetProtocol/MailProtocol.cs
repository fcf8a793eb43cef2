/*
 * Registers mail messages under ids 44001 through 44005, one empty Command subclass each, tagged
 * with the id, message type and label. Only 44005 uses a Req type, and 44004 is declared last.
 */
using PrireLin.Net.Protocol;

namespace NetProtocol
{
    [Cmd(44001, typeof(NetProtocol.MailReadResp), "邮件读取")] 
    class MailReadRespCommand : Command
	{
		public MailReadRespCommand()
		{
		}
	}

    [Cmd(44002, typeof(NetProtocol.MailDeleteResp), "邮件删除")]
    class MailDeleteRespCommand : Command
    {
        public MailDeleteRespCommand()
        {
        }
    }

    [Cmd(44003, typeof(NetProtocol.MailGetattachmentResp), "邮件取附件")]
    class MailGetattachmentRespCommand : Command
    {
        public MailGetattachmentRespCommand()
        {
        }
    }

    /// <summary>
    /// 44005 shares its label with 44003 but uses a batch request type, so the two are told apart
    /// by id and type.
    /// </summary>
    [Cmd(44005, typeof(NetProtocol.BatchMailGetattachmentReq), "邮件取附件")]
    class BatchMailGetattachmentReqCommand : Command
    {
        public BatchMailGetattachmentReqCommand()
        {
        }
    }

    [Cmd(44004, typeof(NetProtocol.MailInfromNewResp), "邮件新邮件")]
    class MailInfromNewRespCommand : Command
    {
        public MailInfromNewRespCommand()
        {
        }
    }
}
