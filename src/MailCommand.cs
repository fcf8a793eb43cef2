using NetProtocol;
using PrireLin.Managers;
using PureMVC.Patterns;

/// <summary>
/// Sends the mail panel's requests by their type: read a mail, delete mails, take attachments;
/// the answers are read by MailManager.
/// </summary>
public class MailCommand : SimpleCommand
{
    public static string NAME = "MailCommand";

    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Type)
        {
            case "MAIL_OPEN":
                ProtocolManager.instance.SendMessage(CommandCode.MAIL_READ_REQ, notification.Body);
                break;
            case "MAIL_DELETE":
                ProtocolManager.instance.SendMessage(CommandCode.MAIL_DELETE_REQ, notification.Body);
                break;
            case "MAIL_GET_ATTACH":
                ProtocolManager.instance.SendMessage(CommandCode.BATCH_MAIL_GETATTACHMENT_REQ, notification.Body);
                break;
        }
    }
}
