/*
 * Queues items to be used one at a time and always displays the most recently added one.
 * UpdateUseItemInfo appends an item if it is new and shows the last entry. Use consumes one unit
 * of the last item and opens the panel configured for its subtype, if there is one. It then
 * removes that entry and shows the new last one, or closes the panel when the queue is empty.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine;

public class UseItemPanel : Panel
{

    public UIButton btnClose;
    public UIButton btnUse;

    public UILabel txtItemName;
    public UILabel txtItemSubType;
    public CommonItemSlot ShowSlot;
    List<InvGameItem> useitemlist = new List<InvGameItem>();

    /// <summary>
    /// Throws on an empty list; it is read only while at least one item is queued.
    /// </summary>
    InvGameItem mlastItem
    {
        get
        {
            int countlength = useitemlist.Count;
            return useitemlist[countlength - 1];
        }
    }
    protected override void _Init()
    {
        Pool.GetComponent<UIEventListener>(btnClose.gameObject).onClick = OnClickbtnClose;
        Pool.GetComponent<UIEventListener>(btnUse.gameObject).onClick = OnClickbtnUse;
    }

    void OnClickbtnClose(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Backpack/UseItemPanel");

    }
    void OnClickbtnUse(GameObject go)
    {
        InvGameItem item = mlastItem;
        ItemManager.UseItem(item.miteminfo.id, 1);
        var subtypecfg = ManagerTemplate<ItemManager>.instance.GetSubtypeUICfg(item.itemcfg.subtype);
        if (subtypecfg != null)
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel(subtypecfg.ui.panel, true, subtypecfg.ui.func, subtypecfg.funcid, null, 100);
        }

        // The whole entry leaves the queue, even though only one unit was used.
        useitemlist.Remove(item);
        if (useitemlist.Count==0)
        {
           ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Backpack/UseItemPanel");
        }
        else
        {
            UpdateUseItemInfo(mlastItem);
        }
    }
    public void UpdateUseItemInfo(InvGameItem item)
    {
         // Duplicates are skipped, but the display still shows the last queued item, which may not
         // be the one just passed.
         if(!useitemlist.Contains(item))
         {
             useitemlist.Add(item);
         }

        int countlength = useitemlist.Count - 1;
        InvGameItem itempnl = useitemlist[countlength];

       ShowSlot.UpdateSlot(itempnl.itemcfg.id);
       txtItemName.text = itempnl.itemcfg.goodsName;
       txtItemSubType.text = "[ff720a]" + itempnl.itemcfg.typeDes;
    }
}
