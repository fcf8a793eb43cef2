/*
 * A storage slot that, when its button is clicked while it holds an item, broadcasts that item
 * through the PureMVC facade as a potion-use selection.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class PotionStorageSlot : UIStorageSlot
{
    public UIButton btnPotionStorageSlot;

    protected override void _InitSlot()
    {
        Pool.GetComponent<UIEventListener>(btnPotionStorageSlot).onClick = OnClickbtnPotionStorageSlot;
    }

    void OnClickbtnPotionStorageSlot(GameObject go)
    {
        InvGameItem observedItem_ = this.observedItem;
        // An empty slot sends nothing.
        if (observedItem_ != null)
        {
            Facade.Instance.SendNotification("TOWN_SELECT_USE_POTION", observedItem_);
        }
    }
}
