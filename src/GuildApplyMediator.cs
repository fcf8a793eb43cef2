/*
 * Relays guild-apply notifications to the apply panel. It keeps the last applicable guild list so
 * the panel can be redrawn later. Updates go out only while the panel is open, because the panel
 * is looked up by prefab path on every access and is null when closed.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GuildApplyMediator : Mediator
{
    public static new string NAME = "GuildApplyMediator";
    /// <summary>
    /// Last list received; REFRESH_APPLY_GUILD_VIEW redraws from it and does nothing until one has
    /// arrived.
    /// </summary>
    private NetProtocol.GuildListResp applableGuildList;

    public GuildApplyMediator() : base(GuildApplyMediator.NAME)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        var list = new List<string>();
        list.Add("GET_APPLYABLE_GUILD_LIST_COMP");
        list.Add("GET_APPLIED_GUILD_COMP");
        list.Add("REFRESH_APPLY_GUILD_VIEW");
        return list;
    }

    private void RefreshApplyGuildView()
    {
        if (this.ApplyView != null && applableGuildList != null)
            this.ApplyView.OnGetApplyList(applableGuildList);
    }

    private void OnGetAppliedGuildComp()
    {
        if (this.ApplyView != null)
            this.ApplyView.UpdateRankList();
    }

    private void OnUpdateApplyGuildPanel(NetProtocol.GuildListResp resp)
    {
        // Stored even while the panel is closed, so a later refresh can still show it.
        this.applableGuildList = resp;
        if (this.ApplyView != null)
            this.ApplyView.OnGetApplyList(resp);
    }

    private ApplyGuildView ApplyView
    {
        get
        {
            // Null when the panel is not open or is not an ApplyGuildView.
            return ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Guild/GuildApplyPanel") as ApplyGuildView;
        }
    }

    public override void HandleNotification(INotification notification)
    {
        var key = notification.Name;
        switch (key)
        {
            case "GET_APPLIED_GUILD_COMP":
                this.OnGetAppliedGuildComp();
                break;
            case "GET_APPLYABLE_GUILD_LIST_COMP":
                this.OnUpdateApplyGuildPanel((NetProtocol.GuildListResp)notification.Body);
                break;
            case "REFRESH_APPLY_GUILD_VIEW":
                this.RefreshApplyGuildView();
                break;
            default:
                break;
        }
    }

}
