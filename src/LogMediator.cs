/*
 * Feeds guild log responses to the log panel. Event logs are wrapped and handed straight to the
 * panel if it is open. Donate logs go into a capped list kept across notifications, which is
 * emptied when the player quits the guild. GuildLogData holds either entry type as a plain object,
 * so the view must tell them apart.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using System.Collections;
using NetProtocol;
using ProtoBuf;
using PureMVC.Interfaces;
using PrireLin;
using PrireLin.Utils;
using PrireLin.Managers;

public class GuildLogData
{
    public object logData;

    public GuildLogData(object data)
    {
        logData = data;
    }
}

public class GuildLogMediator : Mediator
{
    public new static string NAME = "GuildLogMediator";

    /// <summary>
    /// Rolling store for donate entries; AddLogData caps its size and GUILD_QUIT empties it.
    /// </summary>
    private List<GuildLogData> logList = new List<GuildLogData>();

    public GuildLogMediator() : base(GuildLogMediator.NAME)
    { }

    private GuildLogView LogView
    {
        get
        {
            return ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Guild/Page/Log/GuildLogPanel") as GuildLogView;
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        var list = new List<string>();
        list.Add("GET_GUILD_DONATE_LOG");
        list.Add("GET_GUILD_EVENT_LOG");
        list.Add("REFRESH_GUILD_LOG_VIEW");
        list.Add("GUILD_QUIT");
        return list;
    }

    private void RefreshLogView()
    {
        if (LogView != null && LogView.gameObject.activeInHierarchy && logList.Count > 0)
        {
        }
    }
    /// <summary>
    /// Once the temporary list passes 50, index 50 is removed, which is the entry just added. So
    /// only the first 50 entries survive, e.g. 60 entries give 50.
    /// </summary>
    private void NewRefreshLogView(NetProtocol.EvenListResp evenListResp)
    {
        List<GuildLogData> _tmpLogList = new List<GuildLogData>();
        foreach (EventInfo info in evenListResp.list)
        {
            GuildLogData _DATA = new GuildLogData(info);
            _tmpLogList.Add(_DATA);
            if (_tmpLogList.Count > 50)//超过50条数据进行缓存
            {
                _tmpLogList.RemoveAt(50);
            }
        }


        // Only an open, active panel gets a non-empty list; nothing is kept if the panel is
        // closed.
        if (LogView != null && LogView.gameObject.activeInHierarchy && _tmpLogList.Count > 0)
        {
            LogView.UpdateLogList(_tmpLogList);
        }
    }
    private void OnGetEventLog(NetProtocol.EvenListResp evenListResp)
    {
        foreach (EventInfo info in evenListResp.list)
        {
            AddLogData(new GuildLogData(info));
        }
        RefreshLogView();
    }

    private void OnGetDonateLog(NetProtocol.GuildDonateDayListResp guildDonateDayListResp)
    {
        foreach (GuildDonateList info in guildDonateDayListResp.list)
        {
            AddLogData(new GuildLogData(info));
        }
        RefreshLogView();
    }

    /// <summary>
    /// The oldest entry is dropped only while the count exceeds 50, so the list tops out at 51: at
    /// 51, one is removed and the new one brings it back to 51.
    /// </summary>
    private void AddLogData(GuildLogData guildLogData)
    {
        if (logList.Count > 50)
            logList.RemoveAt(0);
        logList.Add(guildLogData);
    }

    public override void HandleNotification(INotification notification)
    {
        var key = notification.Name;
        switch (key)
        {
            case "GET_GUILD_DONATE_LOG":
                {
                    this.OnGetDonateLog((NetProtocol.GuildDonateDayListResp)notification.Body);
                    break;
                }
            case "GET_GUILD_EVENT_LOG":
                {
                    // Event logs skip logList and go straight to the view through
                    // NewRefreshLogView.
                    this.NewRefreshLogView((NetProtocol.EvenListResp)notification.Body);
                    break;
                }
            case "REFRESH_GUILD_LOG_VIEW":
                {
                    this.RefreshLogView();
                    break;
                }
            case "GUILD_QUIT":
                    
                {
                    // Quitting the guild drops the stored donate entries so they don't carry over
                    // to another guild.
                    this.logList.Clear();
                    break;
                }

            default:
                break;
        }

    }
}
