/*
 * Shows one BlessingData as a wish row: its reward item slot, item name and required blessing
 * count. Clicking forwards that data to the owning WishPanel. setInfo must run before ClickWish,
 * because it stores both the parent panel and the data.
 */
using UnityEngine;
using Config;
using PureMVC.Interfaces;
using PureMVC.Patterns;


public class WishItem : MonoBehaviour
{
    public UILabel nItemName;
    public UILabel nDec;
    public UIButton nEnterBt;
    public GameObject nItemPos;

    CommonItemSlot nItem;
    WishPanel mParent;
    BlessingData mBlessingData;

    public void ClickWish()
    {
        mParent.ClickWishBT(mBlessingData);
    }

    public void setInfo(WishPanel wp,BlessingData bd)
    {
        mBlessingData = bd;
        mParent = wp;
        // The slot is created on the first call only and reused when the row is filled again.
        if (nItem == null)
        {
            nItem = ManagerTemplate<UIManager>.instance.createItemSlot(nItemPos, UIManager.ObjectType.OT_ITEM);
        }
        //将激活的数量更新为(0/1)
        nItem.UpdateSlotWithNum(bd.goods.gid, Vector3.zero, bd.goods.number, nItemName, true);
        nItem.border.gameObject.SetActive(true);
        nDec.text = bd.blessingCount.ToString() + "次祝福";
    }
}
