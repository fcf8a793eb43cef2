using UnityEngine;
using System.Collections.Generic;
using NetProtocol;
using PrireLin.Managers;

/// <summary>
/// Wing slots on a CommonStorage: GetSlot collects each built slot's WingUnit in build order, and
/// Fill shows and updates the first slots from a WingData list.
/// </summary>
public class WingList : CommonStorage
{
    List<WingUnit> wingUnitList = new List<WingUnit>();

    protected override void GetSlot(GameObject go)
    {
        WingUnit unit = go.GetComponent<WingUnit>();
        wingUnitList.Add(unit);
    }

    protected override void ClearStorage()
    {
        wingUnitList = new List<WingUnit>();
    }

    List<WingData> lastlist = new List<WingData>();

    public void Fill(List<WingData> datalist)
    {
        // All slots are hidden only when the count differs from the last fill; lastlist holds the
        // caller's list itself, so reusing one list object after changing its length skips this.
        if (lastlist.Count != datalist.Count)
        {
            HideAllSlot();
        }
        for (int i = 0; i < datalist.Count; i++)
        {
            // Needs at least datalist.Count built slots.
            wingUnitList[i].gameObject.SetActive(true);
            wingUnitList[i].UpdateUnit(datalist[i],i);
        }

        scrollview.ResetPosition();

        lastlist = datalist;
    }
}
