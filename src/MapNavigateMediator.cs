/*
 * Mediator that toggles the map navigation panel: the MAPNANI_SHOW_PANEL notification shows the
 * panel when hidden and closes it when shown. While registered it also listens for the
 * SCENE_ENTERED event and runs the same toggle whenever a panel instance can be found.
 */
using PrireLin.Managers;

using PureMVC.Interfaces;

using PureMVC.Patterns;
using System.Collections.Generic;

using UnityEngine;

public class MapNavigateMediator : Mediator
{
    public static string NAME = "MapNavigateMediator";

    MapNavigateScene _scene = null;

    /// <summary>
    /// Looks the panel up by prefab path on every access; the "as" cast yields null unless the
    /// lookup returns a MapNavigatePanel.
    /// </summary>
    MapNavigatePanel _UI { get { return UIManager.instance.getPanel("UI/Prefab/MapNavi/MapNaviPanel") as MapNavigatePanel; } }

    public MapNavigateMediator(object data)
        : base(MapNavigateMediator.NAME)
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> list = new List<string>();
        list.Add(MapNavigateNotes.MAPNANI_SHOW_PANEL);
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case MapNavigateNotes.MAPNANI_SHOW_PANEL:
                {
                    OnShowMapNavi();
                }
                break;
        }
    }

    void OnShowMapNavi()
    {
        // Check, show and close all use the same prefab path, so each call flips the panel's
        // visibility.
        if (UIManager.instance.isPanelShow("UI/Prefab/MapNavi/MapNaviPanel") == false)
        {
            UIManager.instance.ShowUIPanel("UI/Prefab/MapNavi/MapNaviPanel");
        }
        else
        {
            UIManager.instance.CloseUIPanel("UI/Prefab/MapNavi/MapNaviPanel");
        }
    }

    public override void OnRegister()
    {
        // Subscribing here and unsubscribing in OnRemove ties the scene listener to the mediator's
        // registration.
        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_ENTERED", _OnSceneEnter);
    }
    public override void OnRemove()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_ENTERED", _OnSceneEnter);
    }

    void _OnSceneEnter(params object[] args)
    {
        if (_UI != null)
        {
            OnShowMapNavi();
        }
    }
}
