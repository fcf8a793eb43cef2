/*
 * Loads the medal upgrade table at init and keeps each row's id in a shared static list. That list
 * picks medals out of both the inventory and the equipped items, returned together as one list.
 * Rows are found by id with a linear search.
 */
using System.Collections.Generic;
using Config;
using UnityEngine;

public class MedalManager : ManagerTemplate<MedalManager>
{
    private MedalUpgradeTbl tpl;
    private static List<long> medalIDList = new List<long>();
    protected override void OnInit()
    {
        tpl = DataManager.instance.GetData<MedalUpgradeTbl>(ResConfig.TPL_MEDAL);
        if (tpl == null)
        {
            return;
        }
        tpl.data.ForEach(e =>
        {
            medalIDList.Add(e.id);
        });

    }
    public CfgMedalUpgrade GetData(long id)
    {
        return tpl.data.Find(e => { return e.id == id; });
    }
    public List<InvGameItem> GetMedals()
    {
        List<InvGameItem> inves = ItemManager.instance.SpecifyItem(medalIDList);
        inves.AddRange(ItemManager.instance.SpecifyItemInEquip(medalIDList));
        return inves;
    }
    /// <summary>
    /// Returns the first item of the given list, or null when the list is null or empty; the item
    /// itself is not checked.
    /// </summary>
    public InvGameItem GetValidMedal(List<InvGameItem> items)
    {
        if (items == null || items.Count == 0)
        {
            return null;
        }
        return items[0];
    }
}
