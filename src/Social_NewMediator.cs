/*
 * Opens and closes the social panel on SOCIAL_SHOW_PANEL. While registered, it also listens to
 * SocialManager events to refresh the panel's recommended-friend, invite-code and invited-friend
 * sub-panels. Each refresh runs only if the panel exists and the matching sub-panel is active in
 * the hierarchy, so an update arriving while that sub-panel is hidden does nothing.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using System.Collections.Generic;


public class Social_NewMediator : Mediator
{
	public static string NAME = "Social_NewMediator";

	private Social_NewScene _scene;
	private Social_NewView _UI;
    /// <summary>
    /// Looked up by prefab path on every access, so it is null whenever the panel is not open.
    /// </summary>
    private Social_NewPanel _socialUI
    {
        get { return ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Social/SocialPanel") as Social_NewPanel; }
    }

	/// <summary>
	/// data is not stored; the base receives only NAME.
	/// </summary>
	public Social_NewMediator ( object data  ) : base( NAME ) { }

	public override IList<string> ListNotificationInterests()
	{
		var list = new List<string> (  );
		list.Add(Social_NewNotes.SOCIAL_SHOW_PANEL );

		return list;
	}
	
	public override void HandleNotification( INotification notification )
	{
		switch ( notification.Name )
		{
		case Social_NewNotes.SOCIAL_SHOW_PANEL:
			ShowPanel();
			break;
		}
	}

    /// <summary>
    /// Toggles: an open panel is closed, otherwise it is shown, so repeated notifications alternate
    /// between the two.
    /// </summary>
    void ShowPanel()
    {
        Social_NewPanel social = (Social_NewPanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Social/SocialPanel");
        if (social != null)
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Social/SocialPanel");
        }
        else
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Social/SocialPanel");
        }
    }
    public override void OnRegister()
    {
        // Event names are literals matching the values of the corresponding Social_NewNotes
        // constants.
        EventManager.instance.AddEventListener(ManagerTemplate<SocialManager>.instance, "SOCIACL_RECOMMEND_FRIEND_LIST_UPDATE", _OnRecommendFriendListUpdate);
        EventManager.instance.AddEventListener(ManagerTemplate<SocialManager>.instance, "_SOCIAL_INVITE_CODE_UPDATE", _OnInviteCodeUpdate);
        EventManager.instance.AddEventListener(ManagerTemplate<SocialManager>.instance, "_SOCIAL_INVITE_FRIEND_LIST_UPDATE", _OnInviteFriendListUpdate);
    }
    public override void OnRemove()
    {
        // Mirrors OnRegister with the same event names and handlers.
        EventManager.instance.RemoveEventListener(ManagerTemplate<SocialManager>.instance, "SOCIACL_RECOMMEND_FRIEND_LIST_UPDATE", _OnRecommendFriendListUpdate);
        EventManager.instance.RemoveEventListener(ManagerTemplate<SocialManager>.instance, "_SOCIAL_INVITE_CODE_UPDATE", _OnInviteCodeUpdate);
        EventManager.instance.RemoveEventListener(ManagerTemplate<SocialManager>.instance, "_SOCIAL_INVITE_FRIEND_LIST_UPDATE", _OnInviteFriendListUpdate);
    }
    void _OnRecommendFriendListUpdate(params object[] args)
    {
        if (_socialUI != null&&_socialUI.addFriendPlane.activeInHierarchy)
        {
            _socialUI.refreshRecommendFriendList();
        }
    }
    void _OnInviteCodeUpdate(params object[] args)
    {
        if (_socialUI != null && _socialUI.inviteCodePanelObj.activeInHierarchy)
        {
            _socialUI.refreshInviteCodePanel();
        }
    }
    void _OnInviteFriendListUpdate(params object[] args)
    {
        if (_socialUI != null && _socialUI.invitedFriendListPanelObj.activeInHierarchy)
        {
            Debug.Log("###############################_OnInviteFriendListUpdate");
            _socialUI.refreshInvitedFriendListPanel();
        }
    }
}
