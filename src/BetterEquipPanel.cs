/*
 * Shows suggested equipment upgrades one at a time. Items arrive through UpdateBetterEquipInfo,
 * including ItemManager.nBetterEqClick on enable, and collect in a list whose newest entry is
 * displayed. The equip button equips that entry, removes it and shows the next one, closing the
 * panel once the list is empty. _Dispose starts a fresh list.
 */
using Config;
using UnityEngine;

using System.Collections.Generic;
public class BetterEquipPanel : Panel
{
    public UIButton btnClose;
    public UIButton btnEquip;

    public UILabel txtEquipName;
    public UILabel txtEquipScore;
    public GameObject ico;

    CommonItemSlot showslot;

    List<InvGameItem> mBetterEquipList = new List<InvGameItem>();

    #region 私有方法
    /// <summary>
    /// Newest suggestion, or null when the list is empty.
    /// </summary>
    InvGameItem mlastEquip
    {
        get
        {
            int count = mBetterEquipList.Count;
            if (count > 0)
            {
                return mBetterEquipList[count - 1];
            }
            return null;
        }
    }
    #endregion

    #region 继承方法
    protected override void _Init()
    {
        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;
        Pool.GetComponent<UIEventListener>(btnEquip).onClick = OnClickbtnEquip;
    }
    protected override void _Dispose()
    {
        mBetterEquipList = new List<InvGameItem>();
    }
    #endregion

    #region 按钮事件
    /// <summary>
    /// Needs at least one suggestion in the list; after removal, the previous entry becomes the one
    /// shown.
    /// </summary>
    void OnClickbtnEquip(GameObject go)
    {
        InvGameItem changeEquip = mlastEquip;
        ItemManager.EquipItem(changeEquip);       
        mBetterEquipList.Remove(changeEquip);
        if (mBetterEquipList.Count == 0)
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Backpack/BetterEquipPanel");
        }
        else
        {
            UpdateBetterEquipInfo(mlastEquip);
        }
    }
    void OnClickbtnClose(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Backpack/BetterEquipPanel");
    }
    #endregion

    /// <summary>
    /// A null item closes the panel. An item whose config id is already listed is not added again,
    /// so the display stays on the current last entry. The icon slot is created once beside ico,
    /// copying its position, scale and parent.
    /// </summary>
    public void UpdateBetterEquipInfo(InvGameItem item)
    {
        if (item == null)
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Backpack/BetterEquipPanel");
            return;
        }
        if (!mBetterEquipList.Exists(e => e.itemcfg.id == item.itemcfg.id))
        {
            mBetterEquipList.Add(item);
        }
        int length = mBetterEquipList.Count;
        InvGameItem easyitem = mBetterEquipList[length - 1];

        if (showslot == null)
        {
            showslot = ManagerTemplate<UIManager>.instance.createItemSlot(ico, UIManager.ObjectType.OT_ITEM);
            showslot.gameObject.transform.localPosition = ico.transform.localPosition;
            showslot.gameObject.transform.localScale = ico.transform.localScale;
            showslot.gameObject.transform.parent = ico.transform.parent;
        }

        showslot.UpdateSlot(easyitem.miteminfo.goods_id);
        
        
        txtEquipName.text = easyitem.itemcfg.goodsName;
        txtEquipScore.text = easyitem.score.ToString();
    }

    void OnEnable()
    {
        UpdateBetterEquipInfo(ManagerTemplate<ItemManager>.instance.nBetterEqClick);
    }
}
