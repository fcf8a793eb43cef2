/*
 * Routes daily-activity notifications by their Type string, not their Name, to DailyActivityProxy,
 * casting the body to the request type that proxy method takes. A null or unmatched type does
 * nothing.
 */
using UnityEngine;

using PureMVC.Patterns;
using PureMVC.Interfaces;

public class DailyActivityCommand : SimpleCommand
{
	public new static string NAME = "DailyActivityCommand";

    public override void Execute(INotification notification)
	{
        DailyActivityProxy proxy = Facade.RetrieveProxy(DailyActivityProxy.NAME) as DailyActivityProxy;
		string notiName = notification.Type;
		if (null != notiName)
		{
			switch(notiName)
			{
			case DailyActivityNotes.TAKE_ITEM:
				proxy.takeItem((NetProtocol.PlayerLoginRewardReq)notification.Body);
                break;
            case DailyActivityNotes.TAKE_ONLINE_ITEM:
                proxy.takeOnlineItem((NetProtocol.OnlineRewardGetReq)notification.Body);
                break;
            }
        }
	}
}
