/*
 * Reacts to four camp war notifications by showing, toggling or closing the camp war panel through
 * UIManager. CampWarModule registers it, and ListNotificationInterests names the notifications
 * PureMVC delivers to it. HandleNotification switches on the notification name to the matching
 * handler. The panel is looked up by prefab path each time rather than held.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

using com.game.module.ManagerCenter;
using com.game.module.map;

using PrireLin.Managers;
using PrireLin.Managers.Helper;

public class CampWarMediator : Mediator
{
    public static string NAME = "CampWarMediator";
    public CampWarMediator(object data)
        : base(NAME)
    {
    }
    CampWarScene _scene;
    /// <summary>
    /// Looks the panel up on every access and gives null when it is not found or is not a
    /// CampWarPanel.
    /// </summary>
    CampWarPanel _UI
    {
        get { return UIManager.instance.getPanel("UI/Prefab/CampWar/CampWarPanel") as CampWarPanel; }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> mList = new List<string>();
        mList.Add(CampWarNotes.CAMPWAR_SHOW_PANEL);
        mList.Add(CampWarNotes.CAMPWAR_RESET_PANEL);
        mList.Add(CampWarNotes.CAMPWAR_APPLY_DONE);
        mList.Add(CampWarNotes.CAMPWAR_JOIN_NOITCE_COME);
        return mList;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case CampWarNotes.CAMPWAR_SHOW_PANEL:
                OnShowPanel();
                break;
            case CampWarNotes.CAMPWAR_RESET_PANEL:
                OnResetPanel();
                break;
            case CampWarNotes.CAMPWAR_APPLY_DONE:
                OnApplyDone();
                break;
            case CampWarNotes.CAMPWAR_JOIN_NOITCE_COME:
                OnJoinNoticeCome();
                break;
        }
    }


    /// <summary>
    /// Toggles the panel: shows it when it is hidden and closes it otherwise.
    /// </summary>
    void OnShowPanel()
    {
        if (!UIManager.instance.isPanelShow("UI/Prefab/CampWar/CampWarPanel"))
        {
            UIManager.instance.ShowUIPanel("UI/Prefab/CampWar/CampWarPanel", true, "1", 0, null, 100);
        }
        else
        {
            UIManager.instance.CloseUIPanel("UI/Prefab/CampWar/CampWarPanel");
        }
    }

    /// <summary>
    /// CampWarProxy sends CAMPWAR_APPLY_DONE after every apply reply it accepts, so the panel
    /// closes whatever the apply status was.
    /// </summary>
    void OnApplyDone()
    {
        UIManager.instance.CloseUIPanel("UI/Prefab/CampWar/CampWarPanel");
    }
    void OnResetPanel()
    {
        if (_UI != null)
        {
        }
    }
    void OnJoinNoticeCome()
    {
        // Unlike OnShowPanel, this always shows the panel and never toggles it.
        UIManager.instance.ShowUIPanel("UI/Prefab/CampWar/CampWarPanel", true, "1", 0, null, 100);
        if (_UI != null)
        {
        }
    }

    public override void OnRegister()
    {

    }

    public override void OnRemove()
    {

    }
}
