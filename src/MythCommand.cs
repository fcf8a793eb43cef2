/*
 * Routes Myth requests to MythProxy by notification type. A BUY_REQ body must be a boxed long shop
 * id; other types are ignored.
 */
using UnityEngine;

using PureMVC.Interfaces;
using PureMVC.Patterns;

using NetProtocol;

public class MythCommand : SimpleCommand{

	public new static string NAME = "MythCommand"; 

	public override void Execute (INotification notification)
	{
		MythProxy proxy = Facade.RetrieveProxy(MythProxy.NAME) as MythProxy;
		switch (notification.Type) {
		case MythNotes.REFRESH_REQ:
			proxy.RefreshReq();
			break;
		case MythNotes.BUY_REQ:
			proxy.BuyReq((long) notification.Body);
			break;
		}
	}
}
