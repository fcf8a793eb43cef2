/*
 * Drives the instant message UI from PureMVC notifications and from the manager's get-message
 * event. A new message pools in the message button if it is not shown yet; otherwise it rebuilds
 * the open panel's list. The show notification toggles the panel, the friend recommend
 * notification opens it or refreshes it when already open, and the refresh notification rebuilds
 * the list from the manager's messageList. OnRegister and OnRemove pair the event subscription
 * with the mediator's registration in the facade.
 */
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;


public class InstantMessageMediator : Mediator
{
    public new static string NAME = "InstantMessageMediator";

    InstantMessageScene _scene;
    /// <summary>
    /// Looked up on every access, so it is null whenever the panel is not loaded.
    /// </summary>
    private InstantMessageView _UI
    {
        get
        {
            return ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/InstantMessage/InstantMessagePanel") as InstantMessageView;
        }
    }

	/// <summary>
	/// The data argument is accepted but not used.
	/// </summary>
	public InstantMessageMediator(object data):base(NAME)
	{
	}
	
    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add(InstantMessageNotes.INSTANTMESSAGE_GET_INMESSAGE);
        list.Add(InstantMessageNotes.INSTANTMESSAGE_SHOW_PANEL);
        list.Add(InstantMessageNotes.INSTANTMESSAGE_REF_PANEL);
        list.Add(InstantMessageNotes.FRIEND_RECOMMEND_SHOW_PANEL);
        return list;
    }
 
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case InstantMessageNotes.INSTANTMESSAGE_GET_INMESSAGE:
                OnGetInMessage();
                break;

            case InstantMessageNotes.INSTANTMESSAGE_SHOW_PANEL:
                OnShowPanel();
                break;

            case InstantMessageNotes.INSTANTMESSAGE_REF_PANEL:
                OnRefPanel();
                break;

            case InstantMessageNotes.FRIEND_RECOMMEND_SHOW_PANEL:
                OnFriendReCommendShowPanel();
                break;

            default:
                break;
        }
    }

    private void OnFriendReCommendShowPanel()
    {
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/InstantMessage/InstantMessagePanel"))
        {
            OnShowPanel();
        }
        else
        {
            OnRefPanel();
        }
    }

    private void OnGetInMessage()
	{
        // A new button is pooled only while none is shown, so repeated messages do not stack
        // buttons.
        if (!InstantMessageButton.isShow)
        {
            GameObject btnObj = Pool.Get("UI/Prefab/InstantMessage/InstantMessageButton", Scene.Instance.uiLayer);
        }
	}
	
	private void OnRefPanel()
	{
        if (_UI != null)
		{
            // The container is built with 20 entries before being filled from the manager's
            // messageList.
            int _mCount = 20;
            _UI.messageContainer.Build(_mCount);
            _UI.messageContainer.Fill(ManagerTemplate<InstantMessageManager>.instance.messageList);
		}
	}
	
	private void OnShowPanel()
	{
        // Toggle: the same notification opens a closed panel and closes an open one.
        // InstantMessageView's close path relies on this.
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/InstantMessage/InstantMessagePanel"))
		{
			ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/InstantMessage/InstantMessagePanel", true, string.Empty, 0, null, 100);
		}
		else
		{
			ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/InstantMessage/InstantMessagePanel");
		}
	}

    public override void OnRegister()
    {
        EventManager.instance.AddEventListener(ManagerTemplate<InstantMessageManager>.instance, InstantMessageNotes.INSTANTMESSAGE_GET_INMESSAGE, _OnGetInstantMessage);
    }

    public override void OnRemove()
    {
        EventManager.instance.RemoveEventListener(ManagerTemplate<InstantMessageManager>.instance, InstantMessageNotes.INSTANTMESSAGE_GET_INMESSAGE, _OnGetInstantMessage);
    }

    /// <summary>
    /// Event-driven counterpart of OnGetInMessage that also refreshes the list when the button is
    /// already up. OnRefPanel does nothing while the panel is closed.
    /// </summary>
    private void _OnGetInstantMessage(params object[] args)
    {
        if (!InstantMessageButton.isShow)
        {
            GameObject btnObj = Pool.Get("UI/Prefab/InstantMessage/InstantMessageButton", Scene.Instance.uiLayer);
        }
        else
        {
            OnRefPanel();
        }
    }
}
