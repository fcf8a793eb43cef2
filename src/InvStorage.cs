/*
 * Lays items into a grid of slots in list order. Fill first resets every slot. It then activates
 * enough slots to cover whole rows of three, with at least five rows. Finally it puts item i into
 * slot i. Items beyond the number of slot objects are skipped, as are slots beyond it when
 * activating.
 */
using UnityEngine;
using System.Collections.Generic;

public class InvStorage : CommonStorage
{
    private List<UIStorageSlot> _slotlist = new List<UIStorageSlot>();
    
    public List<UIStorageSlot> slotlist
    {
        get
        {
            return _slotlist;
        }
    }

    int rowNum = 5;
    int rowLength = 3;
    int pageNum
    {
        get
        {
            return (rowNum * rowLength);
        }
    }

    public void Fill(List<InvGameItem> itemlist)
    {
        // Rows are count / 3 + 1 with a floor of 5. For example, 20 items give 7 rows, so pageNum
        // becomes 21 and 21 slots are activated.
        rowNum = (itemlist.Count / 3 + 1) >= 5 ? (itemlist.Count / 3 + 1) : 5;

        foreach (UIStorageSlot item in _slotlist)
        {
            item.ResetSlot();
        }
        int itemCount = CalViewSlot(itemlist.Count); 
        for (int j = 0; j < itemCount;j++)
        {
            if (j < slotlist.Count)
            {
                slotlist[j].gameObject.SetActive(true);
            }
            
        }

        for (int i = 0; i < itemlist.Count; i++)
        {
            if (i < slotlist.Count)
            {
                slotlist[i].UpdateSlotContent(itemlist[i]);
            }
        }
    }

    protected override void GetSlot(GameObject go)
    {
        UIStorageSlot slot = go.GetComponent<UIStorageSlot>();
        _slotlist.Add(slot);
    }

    protected override void ClearStorage()
    {
        _slotlist = new List<UIStorageSlot>();
    }

    /// <summary>
    /// Rounds count up to whole rows when it exceeds one page. Example: count 22 with pageNum 21
    /// gives ceil(22 / 3) * 3 = 24.
    /// </summary>
    private int CalViewSlot(int count)
    {
        int result = pageNum;
        if (count > pageNum)
        {
            float x = ((float)count / rowLength);
            result = Mathf.CeilToInt(x) * rowLength;
        }
        return result;

    }
}
