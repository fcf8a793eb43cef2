using UnityEngine;
using PureMVC.Patterns;

/// <summary>
/// Slot of the transfer page's equipment storage; a click chooses its item for transfer.
/// </summary>
public class CraftTransferStorageSlot : UIStorageSlot
{
    public GameObject ChooseMark;
    public GameObject isEq;
    public ButtonHint nRedHit;

    protected override void OnClickbtnCusSlot(GameObject go)
    {
        if (slotItem != null)
        {
            Facade.Instance.SendNotification(CraftNotes.CRAFT_CHOOSE_TRANSFER_ITEM, slotItem);
        }
    }
}
