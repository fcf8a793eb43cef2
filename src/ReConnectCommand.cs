/// <summary>
/// PureMVC command for reconnect notifications; it looks up ReConnectProxy, but its switch on the
/// notification type has no cases.
/// </summary>
public class ReConnectCommand : PureMVC.Patterns.SimpleCommand
{
	//定义通知名称
	public static string NAME = "ReConnectCommand";

    public override void Execute(PureMVC.Interfaces.INotification notification)
	{
        ReConnectProxy proxy = Facade.RetrieveProxy(ReConnectProxy.NAME) as ReConnectProxy;

        switch (notification.Type)
        {
        }

	}
}
