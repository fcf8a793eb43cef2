/*
 * Registers for two activity notifications and forwards each body to whichever panels UIManager
 * has open; panels that are not open are skipped, so an answer that arrives after a panel closes
 * is dropped.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;
using PrireLin.Managers;

/// <summary>
/// Passes the activity proxy's answers to the open activity views: a ranking to the ranking popups
/// of the activity and opening-server panels, the list of running small activities to the
/// opening-server panel.
/// </summary>
public class ActivityMediator : Mediator
{
    public new static string NAME = "ActivityMediator";

    /// <summary>
    /// The data argument is not kept; only the name is passed to the base.
    /// </summary>
    public ActivityMediator(object data) : base(NAME)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add(ActivityNotes.ACTIVITY_UPDATE_RANK_VIEW);
        list.Add(ActivityNotes.ACTIVITY_UPDATE_NEW_ACTIVITY_PANEL);
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case ActivityNotes.ACTIVITY_UPDATE_RANK_VIEW:
                OnUpdateRankView(notification.Body as ActiveGetRankDataResp);
                break;
            case ActivityNotes.ACTIVITY_UPDATE_NEW_ACTIVITY_PANEL:
                OpenServiceComPanel panel = ManagerTemplate<UIManager>.instance.getPanel(ResConfig.Open_Service_Panel) as OpenServiceComPanel;
                // The Unity bool test treats a destroyed panel as absent, as well as a null one or
                // one of another type.
                if (panel)
                {
                    panel.UpdatePanel(notification.Body as List<Tuple<NewActivityManager.ActivityType, bool, bool>>);
                }
                break;
        }
    }

    private void OnUpdateRankView(ActiveGetRankDataResp resp)
    {
        // Both panels can hold rank popups; each one that is open is searched.
        string[] paths = { "UI/Prefab/Activity/ActivityPanel", ResConfig.Open_Service_Panel };
        foreach (string path in paths)
        {
            Panel panel = ManagerTemplate<UIManager>.instance.getPanel(path);
            if (panel)
            {
                // GetComponentsInChildren without arguments skips inactive objects, so only rank
                // views currently shown receive the response.
                foreach (ActivityRank rank in panel.GetComponentsInChildren<ActivityRank>())
                {
                    rank.UpdateRankView(resp);
                }
            }
        }
    }
}
