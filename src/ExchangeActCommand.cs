/// <summary>
/// Handles the exchange request: for notifications of type EXCHANGE_GET_REWARD it fetches the
/// registered ExchangeActProxy and hands it the notification body, the compose request built by the
/// cost view.
/// </summary>
public class ExchangeActCommand : PureMVC.Patterns.SimpleCommand
{
    public static string NAME = "ExchangeActCommand";

	public override void Execute(PureMVC.Interfaces.INotification notification)
	{
        ExchangeActProxy proxy = Facade.RetrieveProxy(ExchangeActProxy.NAME) as ExchangeActProxy;
        switch (notification.Type)
        {
            case ExchangeActNotes.EXCHANGE_GET_REWARD:
                proxy.GetReward(notification.Body);
                break;
        }
	}
}
