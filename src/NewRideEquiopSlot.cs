/*
 * A storage slot whose reset hides the icon mask. A click on a filled slot broadcasts
 * MOUNT_EQUIP_SELECT_ITEM with the item as the body; a click on an empty slot sends nothing.
 */
using PureMVC.Patterns;

public class NewRideEquiopSlot : UIStorageSlot
{
    protected override void _ResetSlot()
    {
        this.iconMask.SetActive(false);
    }




    protected override void OnClickbtnCusSlot(UnityEngine.GameObject go)
    {
        if (this.slotItem != null)
        {
            Facade.Instance.SendNotification("MOUNT_EQUIP_SELECT_ITEM", this.slotItem);
        }
    }

}
