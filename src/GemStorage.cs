/*
 * Pages the gem inventory across a fixed set of slots. UpdateStoragePage stores the full item
 * list, sizes the pager from the slot count and the gem storage size, and shows the current page.
 * A page change reruns ShowStoragePage, which filters items by location range, fills the slots and
 * then asks for eat selections to be matched again.
 */
using UnityEngine;
using System.Collections.Generic;

public class GemStorage : CommonStorage 
{
    private List<GemStorageSlot> _slotlist = new List<GemStorageSlot>();
    public List<GemStorageSlot> slotlist
    {
        get { return _slotlist; }

    }

    public PageController pagecontroller;

    public UIToggle togStorage;

    public int size = 20;

    protected override void _InitStorage()
    {
        pagecontroller.onPageChange = _OnPageChange;
    }

    void _OnPageChange(int page)
    {
        ShowStoragePage(page);
    }

    private List<InvGameItem> _itemlist = new List<InvGameItem>();

    private void Fill(List<InvGameItem> itemlist)
    {
        togStorage.value = true;

        foreach (var slot in _slotlist)
        {
            slot.togCheck.gameObject.SetActive(false);
            slot.togCheck.value = false;
            slot.ResetSlot();
        }

        for (int i = 0; i < itemlist.Count; i++)
        {
            // Maps an absolute 1-based location to a 0-based slot index on the current page. With
            // 20 slots on page 2, location 23 gives 23 - 20 - 1 = 2, the third slot.
            int index = itemlist[i].miteminfo.location
                - (pagecontroller.currentPage - 1) * pagecontroller.pageLength - 1;

            slotlist[index].UpdateSlotContent(itemlist[i]);
        }
    }

    void ShowStoragePage(int page)
    {
        // Keeps items whose location falls on the page. Page 2 with 20 slots keeps locations 21 to
        // 40.
        List<InvGameItem> temp = _itemlist.FindAll(e =>
            e.miteminfo.location <= page * pagecontroller.pageLength
            && e.miteminfo.location > (page - 1) * pagecontroller.pageLength);

        List<InvGameItem> sorted = new List<InvGameItem>();
        int index = 1;
        foreach (var item in temp)
        {
            InvGameItem newone = new InvGameItem(item.miteminfo);
            newone.location = (short)index;
            index++;
            sorted.Add(newone);
        }

        Fill(sorted);
        // Sent only after Fill has reset and refilled the slots, so matching sees the new page's
        // contents.
        PureMVC.Patterns.Facade.Instance.SendNotification("GEM_REMATCH_EAT_GEM");
    }

    protected override void GetSlot(GameObject go)
    {
        GemStorageSlot slot = go.GetComponent<GemStorageSlot>();
        _slotlist.Add(slot);
    }

    protected override void ClearStorage()
    {
        _slotlist = new List<GemStorageSlot>();
    }

    public void UpdateStoragePage(List<InvGameItem> itemlist)
    {
        // The list is stored by reference and reused by every later page change.
        _itemlist = itemlist;
        int lsize = ManagerTemplate<ItemManager>.instance.gemStorageSize;
        // pageLength must be set from the slot count before the page count and the page filter use
        // it.
        pagecontroller.pageLength = slotlist.Count;

        pagecontroller.maxpage = SimpleCalculator.CalMaxPage(lsize, pagecontroller.pageLength);

        pagecontroller.UpdatePageTXT();

        pagecontroller.CheckButton();

        ShowStoragePage(pagecontroller.currentPage);
    }
}
