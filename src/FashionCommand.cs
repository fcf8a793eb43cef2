/*
 * Routes fashion requests to FashionProxy. The notification Type selects info, activate, dress or
 * hide/show, and the Body is passed through unchanged; unmatched types do nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;

public class FashionCommand : SimpleCommand
{
    public static string NAME = "FashionCommand";

    public override void Execute(INotification notification)
    {
        // Fetched from the facade on every call, so it must already be registered.
        FashionProxy _proxy = Facade.RetrieveProxy(FashionProxy.NAME) as FashionProxy;
        switch (notification.Type)
        {
            case "FASHION_INFO_REQ":
                _proxy.GetFashionInfo();
                break;

            case "FASHION_ACTIVE_REQ":
                _proxy.ActiveFashion(notification.Body);
                break;

            case "DRESS_FASHION_REQ":
                _proxy.DressFashion(notification.Body);
                break;
            case "FASHION_HIDDEN_REQ":
                _proxy.HideOrShowFashion(notification.Body);
                break;
        }
    }
}
