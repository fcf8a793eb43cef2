/*
 * Shows or hides the dungeon panel when DUNGEONS_SHOW_PANEL arrives, and also subscribes to
 * DUNGEONS_FLOOR_UPDATE. PureMVC delivers only the names returned by ListNotificationInterests to
 * HandleNotification.
 */
using System.Collections.Generic;

using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;

using NetProtocol;

public class DungeonsMediator : Mediator
{
    public new static string NAME = "DungeonsMediator";

    private DungeonsView _UI;
    public DungeonsMediator(object data) : base(NAME)
    {
    }

    /// <summary>
    /// A new list is built on each call. Only these two names reach HandleNotification.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        List<string> temp = new List<string>();
        temp.Add(DungeonsNotes.DUNGEONS_SHOW_PANEL);
        temp.Add(DungeonsNotes.DUNGEONS_FLOOR_UPDATE);
        return temp;
    }
    
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case DungeonsNotes.DUNGEONS_SHOW_PANEL:
                OnShowPanel();
                break;
            case DungeonsNotes.DUNGEONS_FLOOR_UPDATE:
                // The body must be a boxed int, or the unboxing cast throws.
                UpdateFloor((int)notification.Body);
                break;
        }
    }

    private void UpdateFloor(int floorNum)
    { 
        
    }

    private bool mIsFirst = true;
    


    /// <summary>
    /// Acts as a toggle. If the panel is already showing, the same notification closes it instead
    /// of opening a second one.
    /// </summary>
    private void OnShowPanel()
    {
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Dungeons/DungeonsPanel")) 
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonsPanel", true, "100#100", 0, null, 100);
        }
        else
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Dungeons/DungeonsPanel"); 
        }
    }

    public override void OnRegister()
    {
    }

    public override void OnRemove()
    {
    }
}
