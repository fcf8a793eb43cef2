/*
 * Turns online gift notifications into proxy calls. The notification type decides whether
 * OnlineGiftProxy requests panel info or claims a reward, and any other type does nothing. The
 * proxy is fetched from the facade on each execution.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;
public class OnlineGiftCommand : SimpleCommand
{
    // Command Name  	
    public new static string NAME = "OnlineGiftCommand";


    public override void Execute(INotification notification)
    {
        OnlineGiftProxy proxy = Facade.RetrieveProxy(OnlineGiftProxy.NAME) as OnlineGiftProxy;
        switch (notification.Type)
        {
            case "ONLINE_PANEL_INFO_REQ":
                proxy.GetPanelInfo();
                break;
            case "ONLINE_GET_REWARD":
                proxy.GetReward();
                break;
            default:
                break;
        }
    }
}
