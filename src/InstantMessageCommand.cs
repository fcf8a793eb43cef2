/*
 * Routes notifications sent under InstantMessageCommand.NAME by their Type string, not their Name.
 * A reply type goes to the proxy's ReplyMsg and a remove type to RemoveMsg, both with the
 * notification body; any other type is ignored.
 */
using System;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class InstantMessageCommand : SimpleCommand
{
    public new static string NAME = "InstantMessageCommand";
 	
    public override void Execute(INotification notification)
    {
        InstantMessageProxy _proxy = Facade.RetrieveProxy(InstantMessageProxy.NAME) as InstantMessageProxy;
		switch(notification.Type)
        {
			case InstantMessageNotes.INSTNATMESSAGE_REPLY_MSG:
				_proxy.ReplyMsg(notification.Body);
				break;
			case InstantMessageNotes.INSTNATMESSAGE_REMOVE_MSG:
				_proxy.RemoveMsg(notification.Body);
                break;
        }
    }
	
}
