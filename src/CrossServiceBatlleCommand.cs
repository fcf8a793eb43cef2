using NetProtocol;
using PureMVC.Patterns;

/// <summary>
/// Routes the cross-server battle views' requests by their type to the battle proxy.
/// </summary>
public class CrossServiceBatlleCommand : SimpleCommand
{
    public static string NAME = "CrossServiceBatlleCommand";

    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        CrossServiceBatlleProxy proxy = Facade.RetrieveProxy(CrossServiceBatlleProxy.NAME) as CrossServiceBatlleProxy;
        switch (notification.Type)
        {
            case "START_BATTLE_REQ":
                proxy.ReqStartBattle(notification.Body as CrossFightRegisterReq);
                break;
            case "ENTER_BATTLE_REQ":
                proxy.ReqEnterBattle();
                break;
        }
    }
}
