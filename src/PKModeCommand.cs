using NetProtocol;
using PureMVC.Patterns;
using PrireLin.Managers;

/// <summary>
/// Sends the PK mode change the player chose to the server; its answer reaches PKModeManager.
/// </summary>
public class PKModeCommand : SimpleCommand
{
    public static string NAME = "PKModeCommand";

    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Type)
        {
            case "PKMODE_CHANGE_MODE":
                ProtocolManager.instance.SendMessage(CommandCode.PLAYER_CHANGE_MODE_REQ, notification.Body as PlayerChangeModeReq);
                break;
        }
    }
}
