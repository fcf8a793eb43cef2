using UnityEngine;
using PureMVC.Patterns;

/// <summary>
/// Slot of the refresh page's equipment storage; a click chooses its item for refreshing.
/// </summary>
public class CraftRefreshStorageSlot : UIStorageSlot
{
    public GameObject ChooseMark;
    public GameObject isEq;
    public ButtonHint nRedHit;

    protected override void OnClickbtnCusSlot(GameObject go)
    {
        if (slotItem != null)
        {
            Facade.Instance.SendNotification(CraftNotes.CRAFT_CHOOSE_REFRESH_ITEM, slotItem);
        }
    }
}
