/*
 * Forwards the online gift panel info response to the view. It subscribes only to
 * ONLINE_PANEL_INFO_RESP and passes the body to OnlineGiftView.SetInfo. The view is not held; each
 * access walks from the open ExcitingAct service panel down to its FestivalViewPanel and then to
 * an OnlineGiftView among its children. A response that arrives while any of these is missing is
 * dropped.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;
public class OnlintGiftMediator : Mediator
{
    public new static string NAME = "OnlintGiftMediator";
    // 在线礼包界面
    private OnlineGiftView _UI
    {
        get
        {
            OpenServiceComPanel panel = (OpenServiceComPanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/ExcitingAct/OpenServiceComPanel");
            // Unity objects test false when null or destroyed, so a closed panel gives null here.
            if (panel)
            {
                //节日活动面板
                FestivalViewPanel _view = panel.GetComponentInChildren<FestivalViewPanel>();
                if (_view)
                {
                    return _view.GetComponentInChildren<OnlineGiftView>();
                }
            }
            return null;
        }
    }
    /// <summary>
    /// data is accepted for the base pattern but not stored.
    /// </summary>
    public OnlintGiftMediator(System.Object data)
        : base(NAME)
    {
    }

    // 注册事件回调
    public override IList<string> ListNotificationInterests()
    {
        var ret = new List<string>();
        ret.Add(OnlineGiftNotes.ONLINE_PANEL_INFO_RESP);
        return ret;

    }

    // 通知处理器
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case OnlineGiftNotes.ONLINE_PANEL_INFO_RESP:
                PanelResp((ActivityOnlineTimeQueryResp)notification.Body);
                break;
       
            default:
                break;
        }

    }
    void PanelResp(ActivityOnlineTimeQueryResp resp)
    {
        // _UI is evaluated twice here, walking the hierarchy each time.
        if (resp != null && _UI != null)
        {
            _UI.SetInfo(resp);
        }
    }
}
