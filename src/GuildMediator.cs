/*
 * Coordinates the main guild UI. The constructor subscribes to guild events and a server reward
 * notice, then requests the applied-player list. From then on, incoming events keep the guild
 * icon's red-point count and any open guild pages up to date. Facade notifications open, close or
 * refresh guild panels, and each page is found by prefab path when needed, so closed pages are
 * skipped. OnRemove unsubscribes the same handlers, so removing the mediator through the facade is
 * what releases them.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using System.Collections;
using ProtoBuf;
using PureMVC.Interfaces;
using PrireLin;
using PrireLin.Utils;
using PrireLin.Managers;
using UnityEngine;

public class GuildMediator : Mediator
{
    public new static string NAME = "GuildMediator";

    /// <summary>
    /// Subscriptions are made in the constructor rather than OnRegister; the applied-list event
    /// drives both UpdateGuildIconRedHint and OnGetMemberApplyList.
    /// </summary>
    public GuildMediator(object data) : base(GuildMediator.NAME)
    {
        EventManager.instance.AddEventListener(EventManager.instance, "GET_APPLIED_PLAYER_LIST_COMP", UpdateGuildIconRedHint, false, false);
        EventManager.instance.AddEventListener(EventManager.instance, "GET_GUILD_MEMBER_INFO", UpdateGuildIconRedHint, false, false);
        EventManager.instance.AddEventListener(EventManager.instance, "GET_MEMBER_LIST_COMP", OnGetMemberList, false, false);
        EventManager.instance.AddEventListener(EventManager.instance, "GET_APPLIED_PLAYER_LIST_COMP", OnGetMemberApplyList, false, false);
        EventManager.instance.AddEventListener(EventManager.instance, "GET_GUILD_INFO_COMP", OnGetGuildInfoComp, false, false);
        EventManager.instance.AddEventListener(EventManager.instance, "GUILD_MEMBER_SHINE", _MemberShine, false, false);
        // Requested right away; its completion event triggers the red-hint recount subscribed
        // above.
        ManagerTemplate<GuildManager>.instance.GetAppliedPlayerList();
        ProtocolManager.instance.AddProtocolListener((int)NetProtocol.SceneProtocolNumber.get_guild_reward_notice, _HallShine);
        // After each scene is prepared, OnEnter may reopen the guild panel based on dungeon flags
        // set elsewhere.
        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_PREPARED", OnEnter, false, false);
    }
    /// <summary>
    /// Checks the guild-dungeon flag before the boss flag and clears only the one it used, so each
    /// opens the panel once. If both are set, the boss flag waits for the next scene.
    /// </summary>
    private void OnEnter(params object[] args)
    {
        if (ManagerTemplate<UIManager>.instance.DungeonGuildbz)
        {
            OnShowPanel("7");
            ManagerTemplate<UIManager>.instance.DungeonGuildbz = false;
        }
        else if (ManagerTemplate<UIManager>.instance.DungeonBossbz)
        {
            OnShowPanel("4");
            ManagerTemplate<UIManager>.instance.DungeonBossbz = false;
        }
    }
    /// <summary>
    /// On the reward notice, the hall red points are marked only if the guild panel is open, but
    /// the icon count is always recomputed.
    /// </summary>
    private void _HallShine(params object[] args)
    {
        if (_UI != null)
        {
            _UI.RedHall();
            _UI.RedHallPanel();
        }
        UpdateGuildIconRedHint();
    }
    private void _MemberShine(params object[] args)
    {
    }

    private void OnGuildMemberInfoChanged(params object[] args)
    {
    }

    private void OnGetGuildInfoComp(params object[] args)
    {
        GuildInfoGroup group = this.InfoViewPage;
        if (group != null)
            group.ShowInfo();
    }

    private void OnGetMemberApplyList(params object[] args)
    {
        if (MemberViewPage != null)
            MemberViewPage.UpdateApplyView();
    }

    private void OnGetMemberList(params object[] args)
    {
        // The member list redraws only when its view is active in the hierarchy, unlike the apply
        // view update above.
        if (MemberViewPage != null && MemberViewPage.gameObject.activeInHierarchy)
            MemberViewPage.SetMemberList();
    }

    /// <summary>
    /// Sets the guild red point to 0; reached through GUILD_QUIT_HINT.
    /// </summary>
    private void RefHid()
    {
        RedPointEventData data = new RedPointEventData(RedPointEventData.FuncType.FET_GUILD, 0);
        ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)data._FunctionType, data.nData, true);
    }

    /// <summary>
    /// Icon count is 0 without a guild. Otherwise it is 1 for pending applicants the player can
    /// handle, plus 1 when the guild boss home is open and mGDSR is null or its state is not 2.
    /// E.g. a player who can edit applications, with 3 applicants and an open boss home in state 1,
    /// gets 2.
    /// </summary>
    private void UpdateGuildIconRedHint(params object[] args)
    {
        if (PlayerManager.me.guild_id <= 0)
        {
            RedPointEventData data = new RedPointEventData(RedPointEventData.FuncType.FET_GUILD, 0);
            ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)data._FunctionType, data.nData, true);
            return;
        }
        // Any number of applicants counts as one.
        int num = (ManagerTemplate<GuildManager>.instance.CanEditApplied() && ManagerTemplate<GuildManager>.instance.appliedPlayerDict.Count > 0) ? 1 : 0;
        int _num = 0;
        if (ManagerTemplate<DungeonManager>.instance.IsOpenBossHome((int)DungeonConfig.DungeonType.DT_GUILD))
        {
            // Only state 2 suppresses the boss point; a null mGDSR still counts.
            if (ManagerTemplate<GuildManager>.instance.mGDSR != null && ManagerTemplate<GuildManager>.instance.mGDSR.state == 2)
            {

            }
            else
                _num = 1;

        }
        num += _num;
        RedPointEventData _data = new RedPointEventData(RedPointEventData.FuncType.FET_GUILD, num);
        ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)_data._FunctionType, _data.nData, true);
    }



    public override IList<string> ListNotificationInterests()
    {
        var list = new List<string>();
        list.Add("GUILD_SHOW_PANEL");
        list.Add("GUILD_REF_HOST_PANEL");
        list.Add("GUILD_SHOW_AREA_PANEL");
        list.Add("ARRANGE_MEMBER_POSITION");
        list.Add("GUILD_QUIT_HINT");
        return list;
    }
    /// <summary>
    /// GUILD_REF_HOST_PANEL needs a string or null body, and ARRANGE_MEMBER_POSITION needs a
    /// MemberInfo, or the casts throw.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        var key = notification.Name;
        switch (key)
        {
            case "GUILD_REF_HOST_PANEL":
                this.OnRefHostPanel((string)notification.Body);
                break;
            case "GUILD_SHOW_PANEL":
                this.OnShowPanel(notification.Body);
                break;
            case "GUILD_SHOW_AREA_PANEL":
                OnShowGuildAreaPanel();
                break;
            case "ARRANGE_MEMBER_POSITION":
                ArrangeMemberPosition((NetProtocol.MemberInfo)notification.Body);
                break;
            case "GUILD_QUIT_HINT":
                RefHid();
                break;
            default:
                break;
        }
    }
    private void ArrangeMemberPosition(NetProtocol.MemberInfo info)
    {
        if (MemberViewPage != null)
            MemberViewPage.ArrangeMemberPosition(info);
    }

    private GameObject GuildInfoPanel;
    private GameObject GuildApplyPanel;
    /// <summary>
    /// Holds the activity panel object while it is open and is set to null when it closes.
    /// </summary>
    private GameObject GuildAreaHelpPanel;

    private GuildView _UI
    {
        get { return ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Guild/GuildPanel") as GuildView; }
    }


    /// <summary>
    /// Searches the member panel's children for the MemberView; null when that panel is not open.
    /// </summary>
    private MemberView MemberViewPage
    {
        get
        {
            Panel mv = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Guild/Page/Member/MemberView");
            if(mv!=null)
            {
                MemberView memberView = mv.GetComponentInChildren<MemberView>();
                return memberView;
            }
            return null;
        }
    }

    /// <summary>
    /// Null if the guild panel is closed or has no GuildInfoView.
    /// </summary>
    private GuildInfoGroup InfoViewPage
    {
        get
        {
            if (_UI != null && _UI.GuildInfoView != null)
            {
                var infoGroup = _UI.GuildInfoView.GetComponent<GuildInfoGroup>();
                return infoGroup;
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Toggles the activity panel: shows it when hidden, closes it when shown.
    /// </summary>
    private void OnShowGuildAreaPanel()
    {
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Guild/GuildActivityPanel"))
        {
            GuildAreaHelpPanel = ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Guild/GuildActivityPanel");
        }
        else
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Guild/GuildActivityPanel");
            GuildAreaHelpPanel = null;
        }
    }

    /// <summary>
    /// With the host panel open, it switches view by membership: guild_id above 0 shows the manager
    /// view with funType, otherwise the apply view. With the panel closed, it is just shown and
    /// funType is not passed on.
    /// </summary>
    private void OnRefHostPanel(string funType = null)
    {
        Panel guildHostPanel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Guild/GuildHostPanel");
        if (guildHostPanel != null)
        {
            if (PlayerManager.me.guild_id > 0)
                guildHostPanel.GetComponent<GuildHostPanel>().ShowManagerView(funType);
            else
                guildHostPanel.GetComponent<GuildHostPanel>().ShowApplyView();
        }
        else
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Guild/GuildHostPanel");
        }
    }

    /// <summary>
    /// Toggles the guild panel. A non-null param must be a string and is passed to ShowUIPanel with
    /// true, e.g. "7" from OnEnter. If the panel is already open, it closes whatever param is
    /// given.
    /// </summary>
    private void OnShowPanel(object param)
    {
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Guild/GuildPanel"))
        {
            if (param != null)
            {
                var panel = ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Guild/GuildPanel", true, (string)param);
            }
            else
            {
                var panel = ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Guild/GuildPanel");
            }

        }
        else
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Guild/GuildPanel");
        }
    }

    public override void OnRegister()
    {
    }

    /// <summary>
    /// Unsubscribes with the same handler references used at subscription so the delegates match.
    /// </summary>
    public override void OnRemove()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_APPLIED_PLAYER_LIST_COMP", UpdateGuildIconRedHint);
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_GUILD_MEMBER_INFO", UpdateGuildIconRedHint);
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_MEMBER_LIST_COMP", OnGetMemberList);
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_APPLIED_PLAYER_LIST_COMP", OnGetMemberApplyList);
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_GUILD_INFO_COMP", OnGetGuildInfoComp);
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_GUILD_MEMBER_INFO", OnGuildMemberInfoChanged);
        EventManager.instance.RemoveEventListener(EventManager.instance, "GUILD_MEMBER_SHINE", _MemberShine);
        ProtocolManager.instance.RemoveProtocolListener((int)NetProtocol.SceneProtocolNumber.get_guild_reward_notice, _HallShine);
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_PREPARED", OnEnter);
    }
}
