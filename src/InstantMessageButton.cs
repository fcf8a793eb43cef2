/*
 * Floating button that stays up while instant messages are pending. Start sets the static isShow
 * flag, plays the tween and polls the manager's message list every half second. Once the list is
 * empty it clears isShow and returns the object to the pool. Both click paths send the same
 * show-panel notification.
 */
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using UnityEngine;
public class InstantMessageButton : MonoBehaviour
{
    public UIButton btnOpenMsgPanel;
    public UIPlayTween playtween;
    public static Boolean isShow = false;
    void Start()
    {
        isShow = true;
        playtween.Play(true);
        // The first poll runs at once (0 delay), so an empty list recycles the button right away.
        base.InvokeRepeating("CheckInMessageList", 0f, 0.5f);
        Pool.GetComponent<UIEventListener>(btnOpenMsgPanel.gameObject).onClick = this.OnClickbtnOpenMsgPanel;
    }

    private void CheckInMessageList()
    {
        if (ManagerTemplate<InstantMessageManager>.instance.messageList.Count == 0) 
        {
            isShow = false;
            Pool.Recycle(this.gameObject, false);
        }
    }

    private void OnClickbtnOpenMsgPanel(GameObject go)
    {
        Facade.Instance.SendNotification("INSTANTMESSAGE_SHOW_PANEL");
    }

    public void OnClickMessageButton()
    {
        Facade.Instance.SendNotification("INSTANTMESSAGE_SHOW_PANEL");
    }
}
