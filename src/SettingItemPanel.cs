/*
 * Runs the recovery-item picker. Show builds 50 slots and fills them with the ItemManager's
 * recovery items of the given type. Closing sends SHOW_SELECT_PANEL with an empty body, which the
 * mediator treats as a close.
 */
using PureMVC.Patterns;
using UnityEngine;

public class SettingItemPanel : Panel
{
    public UIItemStorage ItemList;
    public UIButton BtnClose;

    void Awake() {
        Pool.GetComponent<UIEventListener>(BtnClose).onClick = OnClickClose;
    }

    void OnClickClose(GameObject go)
    {
        Facade.Instance.SendNotification(SettingNotes.SHOW_SELECT_PANEL, string.Empty);
    }

    public void Show(string type)
    {
        ItemList.Build(50);
        // The type is the "HP" or "MP" string passed along from AutoAtkSettingView's notification.
        ItemList.Fill(ManagerTemplate<ItemManager>.instance.GetRecoveryItemlistByType(type));
    }
}
