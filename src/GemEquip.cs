/*
 * Holds the gem equipment slots and fills, clears or locks them. Equip puts an item into the slot
 * entry whose slot value matches the item's. ClearEquip empties every slot. SetEquipStyle first
 * locks all slots and then unlocks the first cell_num of them in list order.
 */
using System.Collections.Generic;
using UnityEngine;
using Config;
using Object = UnityEngine.Object;
using NetProtocol;
public class GemEquip : MonoBehaviour
{
    //单取消选择按钮
   public  UIToggle toggleCancel;
    public List<GemEquipSlot> equipSlotList = new List<GemEquipSlot>();


   
    /// <summary>
    ///  将物品显示到对应的装备格子
    /// </summary>
    /// <param name="item"></param>
    public void Equip(InvGameItem item)
    {
        if(item != null)
        {
           // A null item, or an item whose slot matches no entry, changes nothing.
           int index = equipSlotList.FindIndex(e => e.slot ==item.slot);
           if (index != -1)
           {
               equipSlotList[index].UpdateSlotContent(item);
           }
        }
    }
    /// <summary>
    /// 清空装备
    /// </summary>
    public void ClearEquip()
    {
        foreach(GemEquipSlot self in equipSlotList)
        {
            self.ClearSlot();
        }
    }

    /// <summary>
    /// 装备格子显示样式
    /// </summary>
    public void SetEquipStyle(GoodsStoneOpenCellResp geminfo)
    {
        foreach (GemEquipSlot self in equipSlotList)
        {
            self.isLock = true;
            self.UpdateSlotStyle();
        }
        if (geminfo != null)
        {
            // Unlocking goes by list position: cell_num 3 unlocks entries 0, 1 and 2. A cell_num
            // larger than the list throws out of range, and a null response leaves every slot
            // locked.
            for (int i = 0; i < geminfo.cell_num; i++)
            {
                equipSlotList[i].isLock = false;
                equipSlotList[i].UpdateSlotStyle();
            }
        }
    }
}
