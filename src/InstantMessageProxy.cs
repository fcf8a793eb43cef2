/*
 * Holds the actions the command delegates to. ReplyMsg rebroadcasts the body as a reply event on
 * EventManager. RemoveMsg drops the message from the manager's list and sends the refresh
 * notification that makes the mediator rebuild the panel.
 */
using System.Collections.Generic;

using PrireLin.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;



public class InstantMessageProxy : Proxy
{

    public new static string NAME = "InstantMessageProxy";
	
	public InstantMessageProxy():base(NAME)
	{
	}

	public void ReplyMsg(object body)
	{
		EventManager.instance.DispatchEvent(EventManager.instance,InstantMessageNotes.INSTNATMESSAGE_REPLY_MSG,body);
	}
    public void RemoveMsg(object body)
    {
        // A body that is not an InstantMessage becomes null here and is passed to Remove as null.
        InstantMessage _mInstantMessage = body as InstantMessage;
        ManagerTemplate<InstantMessageManager>.instance.messageList.Remove(_mInstantMessage);
        this.SendNotification(InstantMessageNotes.INSTANTMESSAGE_REF_PANEL);
    }
    public override void OnRegister()
    {
    }
	
}
