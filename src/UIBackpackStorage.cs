/*
 * Shows the backpack one page at a time. BackpackStorage keeps the whole item list, and
 * PageController tracks the page. ShowStoragePage selects the items whose location falls on a
 * page, copies them with locations 1, 2, 3 and so on, and has Fill place each one into a slot by
 * location. It then announces the page change and sends a FakeStoragePage that tells the padding
 * grid where padding begins on that page. A clicked filled slot sends its item as
 * BACKPACK_SELECT_ITEM. The one-key-sell event walks the list and pushes matching weapons into the
 * sell area or back out.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackpackSlot : UIStorageSlot
{
    protected override void _ResetSlot()
    {
        iconMask.SetActive(false);
    }

    /// <summary>
    /// Empty slots ignore clicks. A filled slot sends its item through the same notification that
    /// OnkeySell uses to move items into the sell area.
    /// </summary>
    protected override void OnClickbtnCusSlot(GameObject go)
    {
        if(slotItem != null)
        {
           PureMVC.Patterns.Facade.Instance.SendNotification(BackPackNotes.BACKPACK_SELECT_ITEM, slotItem);
        }
    }
}


/// <summary>
/// Built in ShowStoragePage and sent as the BACKPACK_REF_FAKE_STORAGE body: startpoint and
/// fakelength describe the padding on the page being shown.
/// </summary>
public class FakeStoragePage
{
    public int startpoint;
    public int fakelength;
}

public class BackpackStorage : CommonStorage
{
    private List<BackpackSlot> _slotlist = new List<BackpackSlot>();
    /// <summary>
    /// _itemlist covers every page of the backpack, while _slotlist holds only the slot objects of
    /// one page.
    /// </summary>
    private List<InvGameItem> _itemlist = new List<InvGameItem>();

    public List<BackpackSlot> slotlist
    {
        get
        {
            return _slotlist;
        }
    }

    public PageController pagecontroller;


    /// <summary>
    /// 一键出售
    /// </summary>
    public void Start()
    {
        base.Start();

        PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "STORAGE_ONEKEY_SELL", OnkeySell);
    }
    public void OnDestory()
    {
        PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "STORAGE_ONEKEY_SELL", OnkeySell);
    }
    /// <summary>
    /// Unity calls this on destruction; it goes through OnDestory so the one-key-sell listener
    /// added in Start is removed.
    /// </summary>
    private void OnDestroy()
    {
        OnDestory();
    }
    public void OnkeySell(params object[] args)
    {
        // args[0] picks the button and args[1] the state, and toStorage is true only for
        // SELL_STORATE. WHITE and GREEN match by quality. ALTERNATE matches bound items whose
        // career is neither the player's nor ANY. Since && binds tighter than ||, each button
        // forms its own test.
        int btnID = (int)args[0];
        int sellState = (int)args[1];
        bool toStorage = sellState == (int)StorageState.SELL_STORATE;
        //遍历所有
        foreach (InvGameItem item in _itemlist)
        {
            //过滤道具
            if (item.itemcfg.type != (int)GoodsType.E_GOODSTYPE_WEAPON)
            {
                // Only weapon-type items take part in one-key sell.
                continue;
            }
            //匹配按钮ID
            if (btnID == (int)OneKeySellType.WHITE && item.itemcfg.color == (int)Quality.WHITE
                 || btnID == (int)OneKeySellType.GREEN && item.itemcfg.color == (int)Quality.GREEN
                 || btnID == (int)OneKeySellType.ALTERNATE && item.itemcfg.bind == 1 && item.itemcfg.career != PlayerManager.me.career && item.itemcfg.career != (int)Actor.Job.ANY)
            {
                if (toStorage)//如果是要放进仓库，判断仓库类型
                {
                    //放进一键出售区，只要匹配了类型就进行放置
                    PureMVC.Patterns.Facade.Instance.SendNotification(BackPackNotes.BACKPACK_SELECT_ITEM, item);
                }
                else if (!toStorage)//如果是要放回背包
                {
                    //判断已放进仓库的物品是否还符合条件，若符合，则放回背包
                    PureMVC.Patterns.Facade.Instance.SendNotification(BackPackNotes.BACKPACK_PUT_QUICK_SHOP_ITEM_BACK, item);
                }
            }
        }
    }

    protected override void _InitStorage()
    {
        // pagecontroller must be assigned in the scene before init; each page change it reports
        // redraws through ShowStoragePage.
        pagecontroller.onPageChange = _OnPageChange;
    }

    private void _OnPageChange(int page)
    {
        ShowStoragePage(page);
    }

    protected override void GetSlot(GameObject go)
    {
        BackpackSlot slot = go.GetComponent<BackpackSlot>();
        _slotlist.Add(slot);
    }

    protected override void ClearStorage()
    {
        _slotlist = new List<BackpackSlot>();
    }

    private void Fill(List<InvGameItem> itemlist)
    {
        foreach (BackpackSlot item in _slotlist)
        {
            item.ResetSlot();
        }
        for (int i = 0; i < itemlist.Count; i++)
        {
            // The slot index is the location, minus the slots of earlier pages, minus one.
            // Example: location 23 on page 2 with pageLength 20 gives 23 - 20 - 1 = 2.
            int slot = itemlist[i].miteminfo.location - (pagecontroller.currentPage - 1) * pagecontroller.pageLength - 1;
            slotlist[slot].UpdateSlotContent(itemlist[i]);
        }
    }

    private void ShowStoragePage(int page)
    {
        //把在显示范围内的物品提取出来
        List<InvGameItem> list = _itemlist.FindAll(e => e.miteminfo.location <= page * pagecontroller.pageLength && e.miteminfo.location > (page - 1) * pagecontroller.pageLength);
        // list holds the items with locations from (page - 1) * pageLength + 1 to page *
        // pageLength, for example 21 to 40 on page 2 of 20. Each one is copied into a new
        // InvGameItem whose location is its order within the page.
        List<InvGameItem> result = new List<InvGameItem>();
        int slot = 1;
        foreach(InvGameItem item in list)
        {
            InvGameItem newitem = new InvGameItem(item.miteminfo);
            newitem.location = (short)slot;
            slot++;
            result.Add(newitem);
        }
        Fill(result);

        // Raised after the slots are filled, so listeners see the new page's content.
        PureMVC.Patterns.Facade.Instance.SendNotification(BackPackNotes.BACKPACK_STORAGE_PAGE_CHANGE);

        //计算冗余格子数,冗余包括两种
        FakeStoragePage fakestoragepage = new FakeStoragePage();
        // By default the padding starts after the last slot and is zero long, meaning the page has
        // no padding.
        fakestoragepage.startpoint = pagecontroller.pageLength;
        fakestoragepage.fakelength = 0;
        int index = page * pagecontroller.pageLength;
        // The page ends past the current backpack size but before the final size, so the padding
        // starts at the point WorkOutPageDataNum gives for the current size.
        if (index > ItemManager.instance.backpackStorageSize && index < ItemManager.instance.CalFinalBackpackSize())
        {
            fakestoragepage.startpoint = SimpleCalculator.WorkOutPageDataNum(page, pagecontroller.pageLength, ItemManager.instance.backpackStorageSize);
        }
        else if (index >= ItemManager.instance.CalFinalBackpackSize())
        {
            // The page reaches the final size. fakelength counts from the page's first location up
            // to the final size; for example, final 50 on page 3 of 20 gives 50 - 40 = 10. If the
            // unextended slots outnumber that, the padding starts at 0; otherwise it starts that
            // many slots before d.
            fakestoragepage.fakelength = ItemManager.instance.CalFinalBackpackSize() - (page - 1) * pagecontroller.pageLength;
            int d = SimpleCalculator.WorkOutPageDataNum(page, pagecontroller.pageLength, ItemManager.instance.CalFinalBackpackSize());
            if (ItemManager.instance.CalUnExtendSlotNum() > fakestoragepage.fakelength)
            {
                fakestoragepage.startpoint = 0;
            }
            else
            {
                fakestoragepage.startpoint = d - ItemManager.instance.CalUnExtendSlotNum();
            }
        }

        PureMVC.Patterns.Facade.Instance.SendNotification(BackPackNotes.BACKPACK_REF_FAKE_STORAGE, fakestoragepage);

        
    }

    public void UpdateStoragePage(List<InvGameItem> itemlist)
    {
        _itemlist = itemlist;
        int storePagelength = ItemManager.instance.backpackStorageSize;
        // The page length is the number of slot objects, so the grid defines the page size;
        // maxpage here covers backpackStorageSize locations.
        pagecontroller.pageLength = slotlist.Count;
        pagecontroller.maxpage = SimpleCalculator.CalMaxPage(storePagelength, pagecontroller.pageLength);

        pagecontroller.UpdatePageTXT();
        pagecontroller.CheckButton();
        ShowStoragePage(pagecontroller.currentPage);
	}

    public void UpdateStorageLastPage(List<InvGameItem> itemlist)
    {
        _itemlist = itemlist;
        int storePagelength = _itemlist.Count;
        pagecontroller.pageLength = slotlist.Count;
        pagecontroller.maxpage = SimpleCalculator.CalMaxPage(storePagelength,pagecontroller.pageLength);
        // The last page is computed from the item count rather than the storage size, and
        // currentPage is held to at least 1.
        pagecontroller.currentPage = Mathf.Max(1, pagecontroller.maxpage);

        pagecontroller.UpdatePageTXT();
        ShowStoragePage(pagecontroller.maxpage);
    
    }
}
