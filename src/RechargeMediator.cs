/*
 * Mediator for the recharge screen that reacts to three notifications. SHOW_PANEL and
 * SHOW_FREE_RECHARGE_DIALOG each toggle their panel through UIManager: the panel is closed if it
 * is already shown and opened otherwise. UPDATE_PANEL refreshes the open RechargePanel. The view
 * is looked up from UIManager on every access instead of being stored.
 */
using NetProtocol;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using SmartVar;

public class RechargeMediator : Mediator
{
    private RechargeScene _scene;
    /// <summary>
    /// Null when the panel is not open or is not a RechargeView.
    /// </summary>
    private RechargeView _UI
    {
        get
        {
            return ManagerTemplate<UIManager>.instance
                .getPanel("UI/Prefab/Recharge/RechargePanel") as RechargeView;
        }
    }

    public static string NAME = "RechargeMediator";

    public RechargeMediator(object data) : base(NAME)
    {}

    //返回监听的通知
    public override IList<string> ListNotificationInterests()
    {
        List<string> notifications = new List<string>();
        notifications.Add(RechargeNotes.SHOW_PANEL);
        notifications.Add(RechargeNotes.UPDATE_PANEL);
        notifications.Add(RechargeNotes.SHOW_FREE_RECHARGE_DIALOG);
        return notifications;
    }

    //处理通知消息
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case RechargeNotes.SHOW_PANEL:
                // The body is null when the notification is sent without one, as OnClose in
                // RechargeView does; it is passed on unchanged as the close parameter.
                CloseParam closeParam = notification.Body as CloseParam;
                OnShowPanel(closeParam);
                break;
            case RechargeNotes.UPDATE_PANEL:
                OnUpdatePanel();
                break;
            case RechargeNotes.SHOW_FREE_RECHARGE_DIALOG:
                OnShowFreeRechargeDialog();
                break;
        }
    }

    private void OnShowFreeRechargeDialog()
    {
        if(ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Recharge/FreeRechargeDialog"))
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Recharge/FreeRechargeDialog");
        }
        else
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Recharge/FreeRechargeDialog", false, string.Empty, 0, null, 100);
        }
    }

    private void OnUpdatePanel()
    {
        // Unity's boolean test on a component is false for both null and a destroyed object, so a
        // closed panel is skipped.
        if (_UI)
        {
            _UI.UpdatePanel();
        }

    }

    private void OnShowPanel(CloseParam closeParam)
    {
        if(ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Recharge/RechargePanel"))
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Recharge/RechargePanel");
        }
        else
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Recharge/RechargePanel", true, string.Empty, 0, closeParam, 100);
        }
    }

    public override void OnRegister()
    {
    }

    public override void OnRemove()
    {
    }
}
