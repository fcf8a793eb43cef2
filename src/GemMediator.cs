/*
 * Drives the gem panel and its quick-sell page from PureMVC notifications and from two ItemManager
 * events. HandleNotification dispatches each name listed by ListNotificationInterests to a private
 * handler. Most handlers re-query the panels through _UI and _qsUI and do nothing when the panel
 * they need is null. isInEatMode, set by the two mode-switch handlers, decides whether a chosen
 * storage gem goes to the eat list, the sell list or equip preparation. Slot highlighting is
 * mostly rebuilt by clearing every slot first and then re-marking slots from the current eat or
 * sell list, matched by item id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;

public class GemMediator : Mediator
{
    public GemMediator(object data)
        : base(NAME)
    {}

    public static new string NAME = "GemMediator";


    /// <summary>
    /// Both properties look the panel up through UIManager on every access instead of caching it.
    /// The as casts give null if the panel found is not of the expected type, so each use needs the
    /// null checks the handlers make.
    /// </summary>
    private GemPanel _UI { get { return UIManager.instance.getPanel("UI/Prefab/Gem/GemPanel") as GemPanel; } }
    private GemSoldPage _qsUI { get { return UIManager.instance.getPanel("UI/Prefab/Gem/GemShopPanel") as GemSoldPage; } }

    private GemScene _scene;

    private InvGameItem.Slot currentSlot;
    /// <summary>
    /// True between OnSwitchEatMode and OnSwitchNormalMode. OnChooseStorageGem reads it to send a
    /// chosen storage gem to the eat list instead of the sell or equip path.
    /// </summary>
    private bool isInEatMode;
    /// <summary>
    /// Every name returned here has a matching case in HandleNotification. Adding a notification
    /// needs both: one to receive it and one to act on it.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add(GemNotes.GEM_SHOW_PANEL);
        list.Add(GemNotes.GEM_RESET_PANEL);
        list.Add(GemNotes.GEM_REF_STORAGE);

        list.Add(GemNotes.GEM_CHOOSE_STORAGE_GEM);
        list.Add(GemNotes.GEM_PUT_EAT_GEM_BACK);
        list.Add(GemNotes.GEM_CHOOSE_EQUIP_GEM);

        list.Add(GemNotes.GEM_SWITCH_EAT_MODE);
        list.Add(GemNotes.GEM_SWITCH_NORMAL_MODE);

        list.Add(GemNotes.GEM_REQ_AUTO_EAT_GEM);
        list.Add(GemNotes.GEM_CLEAR_GEM_INFO);
        list.Add(GemNotes.GEM_RESET_EAT_GEM);
        list.Add(GemNotes.GEM_REMATCH_EAT_GEM);

        list.Add(GemNotes.GEM_REF_SOLD_PAGE);
        list.Add(GemNotes.GEM_CLOSE_SOLD_PAGE);
        list.Add(GemNotes.GEM_PUT_SOLD_ITEM_BACK);

        // A raw string rather than a GemNotes constant, so it must stay identical to the case
        // label in HandleNotification.
        list.Add("BACKPACK_SELL_ITEMS_SUCCESS");

        list.Add(GemNotes.GEM_TIPS_DISPOSE);
        return list;
    }

    /// <summary>
    /// The four item cases cast Body directly. A body of another type throws InvalidCastException,
    /// while a null body reaches the handler as null.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case GemNotes.GEM_SHOW_PANEL:
                OnShowPanel();
                break;
            case GemNotes.GEM_RESET_PANEL:
                OnResetPanel();
                break;
            case GemNotes.GEM_REF_STORAGE:
                OnRefStorage();
                break;
            case GemNotes.GEM_CHOOSE_STORAGE_GEM:
                OnChooseStorageGem((InvGameItem)notification.Body);
                break;
            case GemNotes.GEM_PUT_EAT_GEM_BACK:
                OnPutEatGemBack((InvGameItem)notification.Body);
                break;
            case GemNotes.GEM_CHOOSE_EQUIP_GEM:
                OnChooseEquipGem((InvGameItem)notification.Body);
                break;
            case GemNotes.GEM_SWITCH_EAT_MODE:
                OnSwitchEatMode();
                break;
            case GemNotes.GEM_SWITCH_NORMAL_MODE:
                OnSwitchNormalMode();
                break;
            case GemNotes.GEM_REQ_AUTO_EAT_GEM:
                OnReqAutoEatGem((InvGameItem)notification.Body);
                break;
            case GemNotes.GEM_CLEAR_GEM_INFO:
                OnClearGemInfo();
                break;
            case GemNotes.GEM_RESET_EAT_GEM:
                OnResetEatGem();
                break;
            case GemNotes.GEM_REMATCH_EAT_GEM:
                OnRematchEatGem();
                break;
            case GemNotes.GEM_REF_SOLD_PAGE:
                OnRefGemSoldPage();
                break;
            case GemNotes.GEM_CLOSE_SOLD_PAGE:
                OnCloseGemShop();
                break;
            case GemNotes.GEM_PUT_SOLD_ITEM_BACK:
                OnPutGemItemBack((InvGameItem)notification.Body);
                break;
            case "BACKPACK_SELL_ITEMS_SUCCESS":
                OnSellItemsSuccess();
                break;
            case GemNotes.GEM_TIPS_DISPOSE:
                OnGemTipsDispose();
                break;
        }

    }

    private void OnGemTipsDispose()
    {
        if (_UI)
        {
            _UI.gStorage.togStorage.value = true;
        }
    }
    /// <summary>
    /// Same steps as _GemStorageUpdate: the list from GemStorageList is sorted with
    /// ItemManager.SortItemByLoc before the storage page is redrawn from it.
    /// </summary>
    private void OnRefStorage()
    {
        if (_UI)
        {
            List<InvGameItem> _itemlist = ItemManager.instance.GemStorageList;
            _itemlist.Sort(new ItemManager.SortItemByLoc());
            _UI.gStorage.UpdateStoragePage(_itemlist);
        }
    }
    private void OnClearGemInfo()
    {
        if (_UI != null)
        {
            _UI.gemInfoView.gameObject.SetActive(false);
            _UI.fackGemInfo.SetActive(true);
        }
        
    }
    /// <summary>
    /// Clears the eat mark on every storage slot, empty ones included. Callers run this before
    /// re-marking so that stale marks do not remain.
    /// </summary>
    private void OnResetEatGem()
    {
        if (_UI != null)
        {
            List<GemStorageSlot> _slotlist = _UI.gStorage.slotlist;
            _slotlist.ForEach((GemStorageSlot e) => { e.EatGem(false); });
            
        }
    }

    /// <summary>
    /// Rebuilds the eat selection from scratch. It clears the old marks, then greedily takes
    /// unlocked gems from the visible storage page one unit at a time until the target gem's exp
    /// reaches expinfo.nextExp. If the page never gets there, every unlocked gem on it is taken in
    /// full.
    /// </summary>
    private void OnReqAutoEatGem(InvGameItem gem)
    {

        if (_UI != null)
        {
            OnResetEatGem();
            // Keeps only items on the current page, meaning locations in ((currentPage - 1) *
            // pageLength, currentPage * pageLength]. With page 2 and pageLength 20 that is
            // locations 21 to 40.
            List<InvGameItem> _itemlist = ItemManager.instance.GemStorageList.FindAll((InvGameItem e) => e.miteminfo.location <= _UI.gStorage.pagecontroller.currentPage * _UI.gStorage.pagecontroller.pageLength && e.miteminfo.location > (_UI.gStorage.pagecontroller.currentPage - 1) * _UI.gStorage.pagecontroller.pageLength);
            List<InvGameItem> eatlist = new List<InvGameItem>();
            List<int> numlist = new List<int>();
            ItemManager.GemUpgradeRequipExp expinfo = ItemManager.instance.GetGemUpgradeExp(gem);
            int currentexp = gem.miteminfo.exp;
            // SortGem2 orders by ascending SortNum, so items with the lowest SortNum are consumed
            // first.
            _itemlist.Sort(new SortGem2());
            bool isFinish = false;
            foreach (InvGameItem ig in _itemlist)
            {
                // Locked gems (lock_status other than 0) go into neither list, which keeps eatlist
                // and numlist the same length.
                if (ig.miteminfo.lock_status ==0)
                {
                    eatlist.Add(ig);
                    for (int i = 0; i < ig.miteminfo.total; i++)
                    {
                        // Each unit adds its config exp plus its own stored exp. Example: a gem at
                        // 50 with nextExp 100, and a first item of total 2 giving 20 per unit,
                        // reaches 70 then 90, so numlist gets 2. A next item giving 30 reaches 120
                        // at i = 0, so numlist gets 1 and both loops end.
                        currentexp += ig.itemcfg.exp + ig.miteminfo.exp;
                        if (currentexp >= expinfo.nextExp)
                        {
                            isFinish = true;
                            numlist.Add(i + 1);
                            break;
                        }
                    }

                    if (!isFinish)
                    {
                        numlist.Add(ig.miteminfo.total);
                    }
                }

                if (isFinish)
                {
                    break;
                }
            }

            // eatGemList and eatGemNumList are parallel: entry i is an item and how many of its
            // units to use. OnRematchEatGem later re-marks slots from eatGemList.
            _UI.gemInfoView.eatGemList = eatlist;
            _UI.gemInfoView.eatGemNumList = numlist;
            _UI.gemInfoView.ExpectedEXPbar(eatlist, numlist);
            foreach (InvGameItem eat in eatlist)
            {
                MarkEatGemSlot(eat);
            }
            
        }
    }
    /// <summary>
    /// Marks the first non-empty storage slot whose item id matches. An item that no slot holds,
    /// such as one on another page, is left unmarked without error.
    /// </summary>
    private void MarkEatGemSlot(InvGameItem item)
    {
        if (_UI != null)
        {
            List<GemStorageSlot> _slotlist = _UI.gStorage.slotlist.FindAll((GemStorageSlot e) => e.slotItem!=null);
            int index = _slotlist.FindIndex((GemStorageSlot e) => e.slotItem.miteminfo.id == item.miteminfo.id);
            if (index != -1)
            {
                _slotlist[index].EatGem(true);
            }
        }
    }

    /// <summary>
    /// Restores marks from the stored lists. Eat marks come from gemInfoView.eatGemList. When the
    /// sell page exists, masks are cleared on every slot and re-applied from its Itemlist.
    /// </summary>
    private void OnRematchEatGem()
    {
        if (_UI != null)
        {
            OnResetEatGem();
            _UI.gemInfoView.eatGemList.ForEach((InvGameItem e) => { MarkEatGemSlot(e); });
            if (_qsUI != null)
            {
                _UI.gStorage.slotlist.ForEach((GemStorageSlot e) => { e.iconMask.SetActive(false); });
                _qsUI.Itemlist.ForEach((InvGameItem e) => { MarkChooseSlot(e); });
            }
        }
        
    }
    private void OnShowPanel()
    {
        if(!UIManager.instance.isPanelShow("UI/Prefab/Gem/GemPanel"))
        {
            UIManager.instance.ShowUIPanel("UI/Prefab/Gem/GemPanel");
        }
        else
        {
            UIManager.instance.CloseUIPanel("UI/Prefab/Gem/GemPanel");
        }
    }
    /// <summary>
    /// Fully rebuilds the panel. Storage slots are rebuilt at their current size and normal mode is
    /// restored, which clears isChoose on all storage items. Equip slots are then cleared and
    /// refilled from GemEquiplist, and the info view shows the first equipped slot's gem, or
    /// fackGemInfo when nothing is equipped.
    /// </summary>
    private void OnResetPanel()
    {
        if (_UI != null)
        {
            _UI.gStorage.Build(_UI.gStorage.size);
            OnSwitchNormalMode();
            _UI.equip.ClearEquip();

            _UI.equip.SetEquipStyle(ItemManager.instance.geminfo);
            foreach (InvGameItem ig in ItemManager.instance.GemEquiplist)
            {
                _UI.equip.Equip(ig);
            }

            if (ItemManager.instance.GemEquiplist.Count > 0)
            {
                _UI.gemInfoView.gameObject.SetActive(true);
                _UI.fackGemInfo.SetActive(false);
                // If GemEquiplist is non-empty but no slot reports an EquipGem, the info view
                // stays active with its previous content.
                GemEquipSlot egs = GetFirstGemEquipSlot();
                if (egs!=null)
                {
                    InvGameItem item = egs.EquipGem;
                    _UI.gemInfoView.UpdateGemInfo(item);
                    _UI.DelayTog(egs.togSlot);
                }
                
            }
            else
            {
                _UI.gemInfoView.gameObject.SetActive(false);
                _UI.fackGemInfo.SetActive(true);
            }

        }
    }

    /// <summary>
    /// Returns the first slot, in equipSlotList order, that holds a gem. Returns null when no slot
    /// does or when the panel is null.
    /// </summary>
    private GemEquipSlot GetFirstGemEquipSlot()
    {
        GemEquipSlot egs = null;
        if (_UI != null)
        {
            foreach (GemEquipSlot eqs in _UI.equip.equipSlotList)
            {
                if (eqs.EquipGem != null)
                {
                    egs = eqs;
                    break;
                }
            };
        }

        return egs;
    }

    private void OnSwitchEatMode()
    {
        if (_UI != null)
        {
            isInEatMode = true;
            _UI.SwitchEatMode();
        }
    }

    /// <summary>
    /// Clears isChoose on every item in GemStorageList before the panel leaves eat mode, so earlier
    /// selections do not carry over.
    /// </summary>
    private void OnSwitchNormalMode()
    {
        if (_UI != null)
        {
            isInEatMode = false;
            List<InvGameItem> _itemlist =ItemManager.instance.GemStorageList;
            foreach (InvGameItem i in _itemlist)
            {
                i.isChoose = false;
            }
            _UI.SwitchNormalMode();
        }
    }
    /// <summary>
    /// In eat mode the gem is animated and added to the eat list. Otherwise it goes to the sell
    /// list when the sell page exists, or to equip preparation when it does not.
    /// </summary>
    private void OnChooseStorageGem(InvGameItem item)
    {
        if(_UI != null)
        {
            if (!isInEatMode)
            {
                if (_qsUI != null)
                {
                    QuickShopGempack(item);
                }
                else
                {
                    _UI.PrepareEquipGem(item);
                }
            }
            else
            {
                _UI.PlayeEatGemAni(item, true);
                _UI.gemInfoView.AddEatGem(item);
            }

        }
    }
    private void OnPutEatGemBack(InvGameItem item)
    {
        if (_UI != null)
        {
            _UI.gemInfoView.PutGemBack(item);
        }
    }
    private void OnChooseEquipGem(InvGameItem item)
    {
        if(_UI != null)
        {
            if(!_UI.gemInfoView.gameObject.activeInHierarchy)
            {
                _UI.gemInfoView.gameObject.SetActive(true);
                _UI.fackGemInfo.SetActive(false);
            }
            _UI.gemInfoView.UpdateGemInfo(item);
        }
    }

    /// <summary>
    /// Listens to ItemManager events rather than facade notifications. OnRemove detaches the same
    /// two handlers with the same sender and event names.
    /// </summary>
    public override void OnRegister()
    {
        EventManager.instance.AddEventListener(ItemManager.instance, GemNotes.GEM_STORAGE_UPDATE, _GemStorageUpdate);
        EventManager.instance.AddEventListener(ItemManager.instance, GemNotes.GEM_EQUIP_UPDATE, _OnGemEquipUpdate);
    }
    
    public override void OnRemove()
    {
        EventManager.instance.RemoveEventListener(ItemManager.instance, GemNotes.GEM_STORAGE_UPDATE, _GemStorageUpdate);
        EventManager.instance.RemoveEventListener(ItemManager.instance, GemNotes.GEM_EQUIP_UPDATE, _OnGemEquipUpdate);
    }

    /// <summary>
    /// Orders items by descending SortNum.
    /// </summary>
    class SortGem : IComparer<InvGameItem>
    {
    #region IComparer<InvGameItem> Members

        public int Compare(InvGameItem item1, InvGameItem item2)
        {
            return item2.SortNum.CompareTo(item1.SortNum);
        }

    #endregion
    }
    /// <summary>
    /// Orders items by ascending SortNum; OnReqAutoEatGem sorts with it.
    /// </summary>
    class SortGem2:  IComparer<InvGameItem>
    {
        #region IComparer<InvGameItem> Members

        public int Compare(InvGameItem item1, InvGameItem item2)
        {
            return item1.SortNum.CompareTo(item2.SortNum);
        }

        #endregion
    }

    /// <summary>
    /// Handles GEM_EQUIP_UPDATE with the changed gem in args[0]. Equip slots are rebuilt from
    /// GemEquiplist. The info view is then hidden when nothing is equipped, refreshed when that gem
    /// is still in the list, and otherwise hidden unless another equipped gem sits at the gem's
    /// location.
    /// </summary>
    private void _OnGemEquipUpdate(params object[] args)
    {
        if (_UI != null)
        {

            InvGameItem currentGem = args[0] as InvGameItem;
            _UI.equip.ClearEquip();
            foreach (InvGameItem ig in ItemManager.instance.GemEquiplist)
            {
                _UI.equip.Equip(ig);
            }

            if (ItemManager.instance.GemEquiplist.Count == 0)
            {
                _UI.gemInfoView.gameObject.SetActive(false);
                _UI.fackGemInfo.gameObject.SetActive(true);
                _UI.equip.toggleCancel.value = true;
            }
            else if (ItemManager.instance.GemEquiplist.Contains(currentGem))
            {
                _UI.gemInfoView.gameObject.SetActive(true);
                _UI.fackGemInfo.gameObject.SetActive(false);
                InvGameItem item = currentGem;
                _UI.gemInfoView.UpdateGemInfo(item);
            }
            else
            {
                // A match means another equipped gem shares the changed gem's location. In that
                // case the info view and toggleCancel are left untouched.
                int index = ItemManager.instance.GemEquiplist.FindIndex((InvGameItem e) => e.miteminfo.location == currentGem.miteminfo.location);

                if (index!=-1)
                {
                    return;
                }
                _UI.gemInfoView.gameObject.SetActive(false);
                _UI.fackGemInfo.gameObject.SetActive(true);
                _UI.equip.toggleCancel.value = true;
            }
            
        }
    }

    private void _GemStorageUpdate(params object[] args)
    {
        if (_UI != null)
        {
            List<InvGameItem> _itemlist = ItemManager.instance.GemStorageList;
            _itemlist.Sort(new ItemManager.SortItemByLoc());
            _UI.gStorage.UpdateStoragePage(_itemlist);
        }
    }
    /// <summary>
    /// Builds gemStorageSize sell slots and fills them from an empty list. Every storage slot is
    /// then put into sold mode with eat mode turned off.
    /// </summary>
    private void OnRefGemSoldPage()
    {
        if (_qsUI != null && _UI != null)
        {
            int _soldSize = ItemManager.instance.gemStorageSize;
            _qsUI.storage.Build(_soldSize);
            List<InvGameItem> _itemlist = new List<InvGameItem>();
            _qsUI.storage.isNeedPress3 = true;
            _qsUI.storage.Fill(_itemlist);
            _qsUI.storage.ResetScrollView();
            _UI.gStorage.slotlist.ForEach((GemStorageSlot e) => { e.EatMode = false; e.SoldMode = true; });

        }
    }

    /// <summary>
    /// Adds a gem only when itemcfg.sell is 1, with its full total, and at most once per item id.
    /// Other gems show tip 3611. Masks are then re-applied for the whole sell list.
    /// </summary>
    public void QuickShopGempack(InvGameItem item)
    {
        if (_qsUI != null)
        {
            if (item.itemcfg.sell == 1)
            {
                if (!_qsUI.Itemlist.Exists((InvGameItem e) => e.miteminfo.id == item.miteminfo.id))
                {
                    TradeItem tItem = new TradeItem(item, item.miteminfo.total);

                    _qsUI.AddSoldItem(tItem);
                }
            }
            else
            {
                TipsManager.ShowTip(3611);
            }
            _qsUI.Itemlist.ForEach(e => MarkChooseSlot(e));
        }

    }
    /// <summary>
    /// Same lookup as MarkEatGemSlot, but it shows the slot's iconMask instead of the eat mark.
    /// </summary>
    private void MarkChooseSlot(InvGameItem item)
    {
        if (_UI != null)
        {
            List<GemStorageSlot> _slotlist = _UI.gStorage.slotlist.FindAll((GemStorageSlot e) => e.slotItem != null);
            int index = _slotlist.FindIndex((GemStorageSlot e) => e.slotItem.miteminfo.id == item.miteminfo.id);
            if (index != -1)
            {
                _slotlist[index].iconMask.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Undoes the slot changes of OnRefGemSoldPage by hiding every mask and turning sold mode off,
    /// and then takes the panel out of sold mode.
    /// </summary>
    private void OnCloseGemShop()
    {
        if (_UI != null)
        {
            _UI.gStorage.slotlist.ForEach((GemStorageSlot e) => { e.iconMask.SetActive(false); e.SoldMode = false; });
            _UI.SwitchSoldMode(false);
        }
    }
    
    /// <summary>
    /// Masks are cleared on every slot before re-marking, because the removed item's mask would
    /// otherwise stay visible.
    /// </summary>
    private void OnPutGemItemBack(InvGameItem item)
    {
        if (item != null && _UI != null && _qsUI != null)
        {
            _qsUI.RemoveSoldItem(item);
            _UI.gStorage.slotlist.ForEach(e => e.iconMask.SetActive(false));
            _qsUI.Itemlist.ForEach(e => MarkChooseSlot(e));
        }
    }

    /// <summary>
    /// Only the sell page is cleared here; storage slot masks are not touched.
    /// </summary>
    private void OnSellItemsSuccess()
    {
        if (_qsUI != null)
        {
            _qsUI.ClearQuickShop();
        }
    }
}
