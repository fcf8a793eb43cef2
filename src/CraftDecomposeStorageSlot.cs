using UnityEngine;
using PureMVC.Patterns;

/// <summary>
/// Slot of the decompose page's storage; a click chooses its item for decomposing, or takes it back when it is already ticked.
/// </summary>
public class CraftDecomposeStorageSlot : UIStorageSlot
{
    public UIToggle togDecomposeChoose;

    protected override void OnClickbtnCusSlot(GameObject go)
    {
        if (slotItem != null)
        {
            Facade.Instance.SendNotification(togDecomposeChoose.value ? CraftNotes.CRAFT_REVERT_DECOMPOSE_ITEM : CraftNotes.CRAFT_CHOOSE_DECOMPOSE_ITEM, slotItem);
        }
    }
}
