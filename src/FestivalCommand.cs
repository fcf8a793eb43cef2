/// <summary>
/// Looks up the FestivalProxy and branches on the notification type; its only case, an empty type,
/// takes no action.
/// </summary>
public class FestivalCommand : PureMVC.Patterns.SimpleCommand
{
	public static string NAME = "FestivalCommand";

	public override void Execute(PureMVC.Interfaces.INotification notification)
	{
        FestivalProxy proxy = Facade.RetrieveProxy(FestivalProxy.NAME) as FestivalProxy;
        switch (notification.Type)
        {
            case "":
                break;
        }
	}
}
