/*
 * Routes party notifications and manager events to the party panel. PartyModule registers it with
 * the facade. ListNotificationInterests names the notes it receives, HandleNotification dispatches
 * them, and OnRegister/OnRemove attach and detach EventManager listeners. Every handler reads the
 * panel through _UI and does nothing when no panel comes back, so notes and events that arrive
 * while the panel is closed are dropped, not queued. Panel data is read from PartyManager at
 * handling time rather than from the notification body; the selected member is the one exception.
 */
using System.Collections.Generic;
using UnityEngine;
using PrireLin.Managers;
using NetProtocol;


public class PartyMediator : PureMVC.Patterns.Mediator
{
    public static string NAME = "PartyMediator";
	
    private PartyScene _scene;
    /// <summary>
    ///  UI 
    /// </summary>
    private PartyPanel _UI
    {
        // Fetched from UIManager by prefab path on each access rather than cached, so it reflects
        // whatever instance UIManager holds at that moment; every caller checks it for null first.
        get { return ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Party/PartyPanel") as PartyPanel; }
    }
    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="data"></param>
    public PartyMediator(object data)
        : base(NAME)
    {
	}

    public override IList<string> ListNotificationInterests()
    {
        List<string> result = new List<string>();

        result.Add(PartyNotes.PARTY_SHOW_PANEL);
        result.Add(PartyNotes.PARTY_SHOW_NEAR_PLAYER_PANEL);
        result.Add(PartyNotes.PARTY_REF_PANEL_INFO);
        result.Add(PartyNotes.PARTY_GET_INVITE_REQ);
        result.Add(PartyNotes.PARTY_GET_APPLY_REQ);
        result.Add(PartyNotes.PARTY_UDPATE_PANLE);
        result.Add(PartyNotes.PARTY_SELECT_MEMBER);
        result.Add(PartyNotes.PARTY_SELECT_SELF);
        result.Add(PartyNotes.PARTY_INFO_UDPATE);
 
        return result;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        // Three notes (an explicit refresh request, a panel update and the party-info relay from
        // PartyProxy) fall through to the same full refresh.
        switch (notification.Name)
        {
            case PartyNotes.PARTY_SHOW_PANEL:
                OnShowPartyPanel();
                break;
            case PartyNotes.PARTY_SHOW_NEAR_PLAYER_PANEL:
                OnShowPartyNearPlayerPanel();
                break;
            case PartyNotes.PARTY_REF_PANEL_INFO:
            case PartyNotes.PARTY_UDPATE_PANLE:
            case PartyNotes.PARTY_INFO_UDPATE:
                OnRefPanelInfo();
                break;
            case PartyNotes.PARTY_SELECT_MEMBER:
                // The body is cast directly, so a PARTY_SELECT_MEMBER note must carry a
                // PlayerTeamMemberInfo or the cast throws.
                OnSelectMember((PlayerTeamMemberInfo)notification.Body);
                break;
            case PartyNotes.PARTY_SELECT_SELF:
                OnSelectSelf();
                break;
           default:
                break;
        }
    }

    private void OnRefPanelInfo()
    {
        if (_UI != null)
        {
            // UpdatePanel also disables leader and kick and resets the selection toggle, so any
            // member selection is lost on each refresh.
            _UI.UpdatePanel(ManagerTemplate<PartyManager>.instance.isInParty,ManagerTemplate<PartyManager>.instance.memberlist);
        }
    }

    private void OnSelectMember(PlayerTeamMemberInfo playerTeamMemberInfo)
    {
        if (_UI != null)
        {
            // Stored on the panel so its assign-leader and kick clicks know which id to send.
            _UI.selectMemberInfo = playerTeamMemberInfo;
            // Leader-only actions: both buttons are enabled only when the local player's team
            // position equals the leader value, so a non-leader selecting a member leaves them
            // disabled.
            if (ManagerTemplate<PartyManager>.instance.teaminfo.team_pos == (byte)TeamMemInfo.LEADER)
            {
                _UI.btnAssignLeader.isEnabled = true;
                _UI.btnKickMember.isEnabled = true;
            }
            else
            {
                _UI.btnAssignLeader.isEnabled = false;
                _UI.btnKickMember.isEnabled = false;
            }
            // Requests the selected member's scene position; the label changes only when the
            // position-update event handled below fires.
            _UI.GetSencePositionReq(playerTeamMemberInfo.id);
        }
    }

    private void OnSelectSelf()
    {
        if (_UI != null)
        {
            // Selecting oneself never allows leader or kick actions, whatever the team position.
            _UI.btnAssignLeader.isEnabled = false;
            _UI.btnKickMember.isEnabled = false;
            _UI.GetSencePositionReq(PlayerManager.me.id);
        }
    }

    private void OnShowPartyPanel()
    {
        // Works as a toggle: the same note opens the panel when hidden and closes it when shown,
        // which is how PartyPanel's close button closes it.
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Party/PartyPanel"))
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Party/PartyPanel", true, string.Empty, 0, null, 100);
        }
        else
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Party/PartyPanel");
        }
        
    }
    private void OnShowPartyNearPlayerPanel()
    {
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Party/PartyPanel"))
        {
            // Same toggle, but opens with the argument "2", which PartyPanel._FunPanel turns into
            // selecting the nearby-player tab.
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Party/PartyPanel", true, "2", 0, null, 100);
        }
        else
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Party/PartyPanel");
        }

    }

#region     RegisterMediator: Register handle that should be run while mediator register

    /// <summary>
    /// OnRegister 
    /// </summary>
    public override void OnRegister()
    {
        // Each pair here must match OnRemove exactly in source, name and handler. The image event
        // is listened for on EventManager itself, and the others on PartyManager.
        EventManager.instance.AddEventListener(EventManager.instance, "PLAYER_IMAGE_UPDATE", _OnUpdateMemberImage);
        EventManager.instance.AddEventListener(PartyManager.instance, "PARTY_CLEAR_PARTY_OUTLOOK", _OnClearPartyOutLook);
        EventManager.instance.AddEventListener(PartyManager.instance, "PARTY_MEMBER_INFO_UPDATE", _OnMemberInfoUpdate);
        EventManager.instance.AddEventListener(PartyManager.instance, "PARTY_NEAR_PLAYER_LIST_UPDATE", _OnNearPlayerListUpdate);
        EventManager.instance.AddEventListener(PartyManager.instance, "PARTY_NEAR_PLAYER_SENCE_POSITION_UPDATE", _OnNearPlayerScenePositionUpdate);

    }

    /// <summary>
    /// OnRemove  handle
    /// </summary>
    public override void OnRemove()
    {
        // Mirrors OnRegister so no handler stays attached to the singletons after the mediator is
        // removed.
        EventManager.instance.RemoveEventListener(EventManager.instance, "PLAYER_IMAGE_UPDATE", _OnUpdateMemberImage);
        EventManager.instance.RemoveEventListener(PartyManager.instance, "PARTY_CLEAR_PARTY_OUTLOOK", _OnClearPartyOutLook);
        EventManager.instance.RemoveEventListener(PartyManager.instance, "PARTY_MEMBER_INFO_UPDATE", _OnMemberInfoUpdate);
        EventManager.instance.RemoveEventListener(PartyManager.instance, "PARTY_NEAR_PLAYER_LIST_UPDATE", _OnNearPlayerListUpdate);
        EventManager.instance.RemoveEventListener(PartyManager.instance, "PARTY_NEAR_PLAYER_SENCE_POSITION_UPDATE", _OnNearPlayerScenePositionUpdate);
    }
    private void _OnMemberInfoUpdate(params object[] args)
    {
        if (_UI != null)
        {
            // Updates only the member rows' info, which is lighter than the full UpdatePanel path.
            _UI.memberlist.UpdateMembersInfo(ManagerTemplate<PartyManager>.instance.GetAllMemberInfo());
        }
    }
    private void _OnNearPlayerListUpdate(params object[] args)
    {
        if (_UI != null)
        {
            _UI.RefreshNearPlayerList();
        }
    }

    private void _OnNearPlayerScenePositionUpdate(params object[] args)
    {
        if (_UI != null)
        {
            _UI.RefreshNearPlayerSencePosition();
        }
    }

    private void _OnUpdateMemberImage(params object[] args)
    {
        if (_UI != null)
        {
            // Outlooks for all members are pulled from PartyManager; the event arguments are
            // ignored.
            _UI.memberlist.UpdateMembersOutLook(ManagerTemplate<PartyManager>.instance.GetAllMemberOutLook());
        }
    }
     private void _OnClearPartyOutLook(params object[] args)
    {
        if (_UI != null)
         {
             // Passes null to the member list when PartyManager signals that party outlooks are
             // cleared.
             _UI.memberlist.UpdateMembersOutLook(null);
         }
    }

   

#endregion
}
