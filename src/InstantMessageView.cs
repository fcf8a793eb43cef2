/*
 * Panel for the instant message list. _Init fills the container and hooks the two close buttons
 * and the clear button. Refresh requests go through the mediator's refresh notification. Closing
 * waits 0.1 seconds, then clears the container and sends the show notification, which the mediator
 * treats as a toggle and so closes the open panel.
 */
using UnityEngine;
using NetProtocol;
using PrireLin.Managers;

public class InstantMessageView : Panel
{
	public InstantMessageContainer messageContainer;
	public UIButton btnClose;
    public UIButton btnClose2;
	public  UIButton btnClearList;

	protected override void _Init()
	{
		messageContainer.RefreshMsgList();
		Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickClose;
        Pool.GetComponent<UIEventListener>(btnClose2).onClick = OnClickClose;
		Pool.GetComponent<UIEventListener>(btnClearList).onClick = OnClickbtnClearList;
	}
	
    public override void _RefreshPanel()
	{
		PureMVC.Patterns.Facade.Instance.SendNotification(InstantMessageNotes.INSTANTMESSAGE_REF_PANEL);
	}

	void OnClickClose(GameObject go)
    {
        // Invoke calls _close by its name string, so the method name and this string must stay in
        // step.
        base.Invoke("_close", 0.1f);
	}

    void _close()
    {
        messageContainer.ClearMsgList();
        PureMVC.Patterns.Facade.Instance.SendNotification(InstantMessageNotes.INSTANTMESSAGE_SHOW_PANEL);    
    }
 
    void OnClickbtnClearList(GameObject go)
    {
		// Clears the manager's messages and sends TRADE_CLEAR to the trade command before asking
		// the mediator to rebuild the now empty list.
		ManagerTemplate<InstantMessageManager>.instance.ClearMsgList();
        //清空所有交易消息
        PureMVC.Patterns.Facade.Instance.SendNotification(TradeCommand.NAME,null, "TRADE_CLEAR");
        PureMVC.Patterns.Facade.Instance.SendNotification(InstantMessageNotes.INSTANTMESSAGE_REF_PANEL);
    }
}
