using UnityEngine;
using PureMVC.Patterns;

/// <summary>
/// Slot of the evolution page's equipment storage; a click chooses its item for evolution.
/// </summary>
public class CraftEvoStorageSlot : UIStorageSlot
{
    public GameObject ChooseMark;
    public GameObject isEq;
    public ButtonHint nRedHit;

    protected override void OnClickbtnCusSlot(GameObject go)
    {
        if (slotItem != null)
        {
            Facade.Instance.SendNotification(CraftNotes.CRAFT_CHOOSE_EVOLUTION_ITEM, slotItem);
        }
    }
}
