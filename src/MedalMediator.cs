/*
 * Mediator for the medal panel. SHOW_PANEL toggles the panel open or closed by prefab path, and
 * UPDATE_PANEL, sent by MedalProxy after a successful response, asks the panel to redraw its
 * upgrade view. Registering and removing it attach no listeners.
 */
using PrireLin.Managers;

using PureMVC.Interfaces;

using PureMVC.Patterns;
using System.Collections.Generic;

using UnityEngine;

public class MedalMediator : Mediator
{
    public static string NAME = "MedalMediator";

    MedalScene _scene = null;

    MedalView _UI { get { return UIManager.instance.getPanel("UI/Prefab/Medal/MedalPanel") as MedalView; } }

    public MedalMediator(object data)
        : base(MedalMediator.NAME)
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> list = new List<string>();
        list.Add(MedalNotes.SHOW_PANEL);
        list.Add(MedalNotes.UPDATE_PANEL);
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case MedalNotes.SHOW_PANEL:
                {
                    OnShowPanel();
                }
                break;

            case MedalNotes.UPDATE_PANEL:
                {
                    OnUpdatePanel();
                }
                break;
        }
    }

    void OnShowPanel()
    {
        // Check, show and close share one prefab path, so repeated SHOW_PANEL notifications
        // alternate between opening and closing.
        if (UIManager.instance.isPanelShow("UI/Prefab/Medal/MedalPanel") == false)
        {
            UIManager.instance.ShowUIPanel("UI/Prefab/Medal/MedalPanel");
        }
        else
        {
            UIManager.instance.CloseUIPanel("UI/Prefab/Medal/MedalPanel");
        }
    }

    void OnUpdatePanel()
    {
        // Skips the redraw when no MedalView is available.
        if (_UI)
        {
            _UI.ShowUpgrade();
        }
    }

    public override void OnRegister()
    {
  
    }
    public override void OnRemove()
    {
  
    }
}
