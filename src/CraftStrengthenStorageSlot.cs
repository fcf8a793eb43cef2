using UnityEngine;
using PureMVC.Patterns;

/// <summary>
/// Slot of the strengthen page's equipment storage; a click chooses its item for strengthening.
/// </summary>
public class CraftStrengthenStorageSlot : UIStorageSlot
{
    public GameObject checkmark;
    public ButtonHint nRedHit;

    protected override void OnClickbtnCusSlot(GameObject go)
    {
        if (slotItem != null)
        {
            Facade.Instance.SendNotification(CraftNotes.CRAFT_CHOOSE_STRENGTHEN_EQUIP, slotItem);
        }
    }
}
