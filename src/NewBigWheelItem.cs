/*
 * Shows one wheel cell's goods. The first SetInfo creates an item slot from the iso template,
 * placed in the same parent at the same position and at 0.9 of its scale, and every call then
 * updates the slot's goods id and count.
 */
using UnityEngine;

using NetProtocol;
using PrireLin.Managers;

public class NewBigWheelItem : MonoBehaviour {

    public GameObject iso;


    private CommonItemSlot nItem;

    /// <summary>
    /// id,num
    /// </summary>
    /// <param name="id"></param>
    /// <param name="num"></param>
    public void SetInfo(long id,short num)
    {
        if (nItem == null)
        {
            nItem = ManagerTemplate<UIManager>.instance.createItemSlot(iso, UIManager.ObjectType.OT_ITEM);
            nItem.gameObject.transform.parent = iso.transform.parent;
            nItem.gameObject.transform.localScale =0.9f* iso.transform.localScale;
            nItem.gameObject.transform.localPosition = iso.transform.localPosition;
        }
        nItem.UpdateSlotWithNum(id, Vector3.zero, num);
    }

}
