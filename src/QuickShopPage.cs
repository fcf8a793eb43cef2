/*
 * Manages a decompose panel: the player adds and removes backpack items, and the page keeps a
 * running preview of the materials and currencies the decomposition would return, plus their total
 * sell price and an experience bar. AddSoldItem and RemoveSoldItem are the entry points. Each
 * updates the chosen item list and merges or subtracts the results of CalDecomposeResult and
 * CalDeCurrencyList into the preview lists. It then redraws the storage grid, the currency clones,
 * the price label and the slider. Disabling the page or calling ClearQuickShop resets the chosen
 * and preview lists but keeps the currency clones for reuse. Confirming sends the chosen item ids
 * as one decompose request through CraftCommand, and while the page is enabled a protocol reply
 * listener refreshes the experience bar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using PrireLin.Config;
using PrireLin.Static;
using NetProtocol;

public class QuickShopPage : UIViewBase
{
	/// <summary>
	/// Three filter toggles. Each change is forwarded through ToggleChange with its index 1, 2 or
	/// 3.
	/// </summary>
	public UIToggle toggle1;
	public UIToggle toggle2;
	public UIToggle toggle3;

    public UIButton btnClose;
    public UIButton btnQuickSold;
    public UILabel txtPrice;

    /// <summary>
    /// Grid used for the preview: it is built empty on enable and later refilled with merged
    /// decomposition results, and FindEmptyLocation reads its free slots.
    /// </summary>
    public UIItemStorage storage;
    public GameObject tipsPlace;

    /// <summary>
    /// Template for a currency row. It stays inactive except while UpdateCloneCurrency clones it
    /// under nParentObj.
    /// </summary>
    public GameObject nCurrencyObj;
    public UITable nParentObj;
    public UISlider nSlider;
    public UILabel nSliderLabel;

    /// <summary>
    /// One entry per chosen item with its id and count, kept in step with itemlist by AddSoldItem
    /// and RemoveSoldItem.
    /// </summary>
    List<NetProtocol.SellGoodsType> sellitemlist = new List<NetProtocol.SellGoodsType>();
    List<InvGameItem> itemlist = new List<InvGameItem>(); //待回收物品列表
    public List<InvGameItem> Itemlist
    {
        get
        {
            return itemlist;
        }
    }
    /// <summary>
    /// Entries are merged by item config id, so each output material appears once with a summed
    /// total.
    /// </summary>
    List<InvGameItem> pre_itemlist = new List<InvGameItem>(); //拆解预览数组
    /// <summary>
    /// Currency preview merged by type string; entries of type "exp" also count as pending
    /// experience in UpdateSlider.
    /// </summary>
    List<MymoneyS> CurrencyList = new List<MymoneyS>();
    /// <summary>
    /// Parallel lists: the clone at index i of CurrencyObjList owns the CurrencyOption at index i
    /// of CurrencyOptList. They only grow and survive OnDisable, so clones are reused.
    /// </summary>
    List<GameObject> CurrencyObjList = new List<GameObject>();
    List<CurrencyOption> CurrencyOptList = new List<CurrencyOption>();

    void Start()
    {
        txtPrice.text = "0";
		
		Pool.GetComponent<UIEventListener>(btnQuickSold).onClick = OnClickbtnQuickSold;
		Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;

        // Hidden at start because it only serves as the clone template.
        nCurrencyObj.SetActive(false);
		
		toggle1.onChange.Add(new EventDelegate(OnToggleChange1));
		toggle2.onChange.Add(new EventDelegate(OnToggleChange2));
		toggle3.onChange.Add(new EventDelegate(OnToggleChange3));
    }
	void OnToggleChange1 ( )
	{
		ToggleChange(1,toggle1.value);
	}
	void OnToggleChange2 ( )
	{
		ToggleChange(2,toggle2.value);
	}
	void OnToggleChange3 ( )
	{
		ToggleChange(3,toggle3.value);
	}
	/// <summary>
	/// Broadcasts STORAGE_ONEKEY_SELL with a two-element payload: the toggle index, then 1 for on
	/// or 0 for off. For example, turning toggle2 on sends {2, 1}.
	/// </summary>
	void ToggleChange(int index,bool SelectedState)
	{
		object[] select = new object[2];
		select[0] = index;
		select[1] = SelectedState ? 1:0;
		EventManager.instance.DispatchEvent (EventManager.instance, "STORAGE_ONEKEY_SELL", select);
	}
    // 一键拆解界面关闭
    void OnClickbtnClose ( GameObject go )
    {
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/BackPack/QuickShopPanel");
        Facade.Instance.SendNotification("BACKPACK_CLOSE_QUICKSHOP");
    }

    /// <summary>
    /// Reply handler for protocol 15572. If args[1] is not a PlayerResolveExpResp, nothing changes.
    /// The bar shows num over the level's maxResolveExp and the label shows the remainder, with no
    /// clamping; num 250 of 1000 gives 0.25 and 750.
    /// </summary>
    void _OnGetPlayerResolveExp(params object[] args)
    {
        var rsp = args[1] as NetProtocol.PlayerResolveExpResp;
        if (rsp != null)
        {
            Config.Playerlvcfg mPlayerlvcfg = ManagerTemplate<PlayerManager>.instance.GetPlayerlvCfg(PlayerManager.me.lv, PlayerManager.me.career);
            if (mPlayerlvcfg != null)
            {
                nSlider.value = rsp.num / (float)mPlayerlvcfg.maxResolveExp;
                long deltaSlider = mPlayerlvcfg.maxResolveExp - rsp.num;
                nSliderLabel.text = "[eac192]还可以回收装备获得[-][9bee7e]" + deltaSlider + "[-][eac192]经验[-]";
            }
        }
    }
	void OnEnable()
	{
        // Registered here and removed in OnDisable, so replies update the bar only while the page
        // is enabled.
        ProtocolManager.instance.AddProtocolListener(15572, new PrireLin.Managers.EventListener(_OnGetPlayerResolveExp));
        Facade.Instance.SendNotification("BACKPACK_REF_QUICKSHOP");
        // Rebuilds an empty grid before the toggles are reset, so a reopened page starts with no
        // preview.
        UpdateGO();
        toggle1.value = false;
        toggle2.value = false;
        toggle3.value = false;

    }
    /// <summary>
    /// Builds the grid with the backpack's storageSize slots but fills it with an empty list. It
    /// then shows the current resolve experience from CraftManager when both that value and the
    /// level config exist.
    /// </summary>
    void UpdateGO()
    {
        int slotsize = ManagerTemplate<ItemManager>.instance.storageSize;
        storage.Build(slotsize);

        List<InvGameItem> geItemsFilter = new List<InvGameItem>();
        storage.isNeedPress3 = true;
        storage.Fill(geItemsFilter);
        storage.ResetScrollView();

        Config.Playerlvcfg mPlayerlvcfg = ManagerTemplate<PlayerManager>.instance.GetPlayerlvCfg(PlayerManager.me.lv, PlayerManager.me.career);
        if (mPlayerlvcfg != null)
        {
            if (ManagerTemplate<CraftManager>.instance.nPlayerResExp != null)
            {
                nSlider.value = ManagerTemplate<CraftManager>.instance.nPlayerResExp.num / (float)mPlayerlvcfg.maxResolveExp;
                long deltaSlider = mPlayerlvcfg.maxResolveExp - ManagerTemplate<CraftManager>.instance.nPlayerResExp.num;
                nSliderLabel.text = "[eac192]还可以回收装备获得[-][9bee7e]" + deltaSlider + "[-][eac192]经验[-]";
            }
        }
      
    }

    void OnDisable()
    {
        Facade.Instance.SendNotification("BACKPACK_CLOSE_QUICKSHOP");
        // Resets all selection and preview state. The clone objects are only hidden, not
        // destroyed, so UpdateCloneCurrency can reuse them.
        sellitemlist = new List<SellGoodsType>();
        itemlist = new List<InvGameItem>();
        pre_itemlist = new List<InvGameItem>();
        CurrencyList = new List<MymoneyS>();
        foreach (var item in CurrencyObjList)
        {
            item.SetActive(false);
        }
        ProtocolManager.instance.RemoveProtocolListener(15572, new PrireLin.Managers.EventListener(_OnGetPlayerResolveExp));
    }
    void OnClickbtnQuickSold(GameObject go)
    {
        // With nothing chosen the click does nothing. The lists are not cleared after sending, so
        // the preview stays until ClearQuickShop or disable.
        if (itemlist.Count > 0)
        {
			List<long> itemIdList = new List<long>(); //加入拆解列表
            foreach (var item in itemlist)
            {
                itemIdList.Add(item.miteminfo.id);
            }
			NetProtocol.GoodsDecomposeReq nQuickShopReq = new GoodsDecomposeReq();
			nQuickShopReq.id = itemIdList.ToArray ();
			Facade.Instance.SendNotification(CraftCommand.NAME, nQuickShopReq, "CRAFT_START_DECOMPOSE");
        }
    }
    /// <summary>
    /// Shows the current resolve experience plus the pending exp in CurrencyList. With
    /// maxResolveExp 1000, current 400 and pending 300, the bar is 0.7 with 300 left. Pending 700
    /// would give 1.1, clamped to 1, and -100, clamped to 0.
    /// </summary>
    public void UpdateSlider()
    {
        Config.Playerlvcfg mPlayerlvcfg = ManagerTemplate<PlayerManager>.instance.GetPlayerlvCfg(PlayerManager.me.lv, PlayerManager.me.career);
        if (mPlayerlvcfg != null)
        {
            if (ManagerTemplate<CraftManager>.instance.nPlayerResExp != null)
            {
                long deltaExp = 0;
                foreach (var item in CurrencyList)
                {
                    if (item.type == "exp")
                    {
                        deltaExp += item.value;
                    }
                }
                float fSlider = (ManagerTemplate<CraftManager>.instance.nPlayerResExp.num + deltaExp) / (float)mPlayerlvcfg.maxResolveExp;
                if (fSlider >= 1f)
                {
                    fSlider = 1;
                }
                nSlider.value = fSlider;
                long deltaSlider = mPlayerlvcfg.maxResolveExp - ManagerTemplate<CraftManager>.instance.nPlayerResExp.num - deltaExp;
                if (deltaSlider <= 0)
                {
                    deltaSlider = 0;
                }
                nSliderLabel.text = "[eac192]还可以回收装备获得[-][9bee7e]" + deltaSlider + "[-][eac192]经验[-]";
            }
        }
    }
    //加入拆解栏
    public void AddSoldItem(TradeItem item)
    {
        // Matching is by item instance id, so adding an item that is already chosen skips every
        // update except the slider refresh.
        int index = itemlist.FindIndex(e => e.miteminfo.id == item.titem.miteminfo.id);
        if (index == -1)
        {
            //物品不在砍一刀物品列表里
            NetProtocol.SellGoodsType mSellGoodsType = new NetProtocol.SellGoodsType();
            mSellGoodsType.id = item.titem.miteminfo.id;
            // Counts are narrowed to short here and in tUse.total.
            mSellGoodsType.num = (short)item.tnum;
            sellitemlist.Add(mSellGoodsType);
            InvGameItem tUse = new InvGameItem(item.titem.miteminfo);
            // FindEmptyLocation searches the preview grid and returns 0 when every slot is taken.
            tUse.location = (short)FindEmptyLocation();
            tUse.total = (short)item.tnum;
            itemlist.Add(tUse);
            
            //计算预览拆解栏
            if (CalDecomposeResult(tUse).Count > 0)
            {
                List<InvGameItem> tFindedlist = CalDecomposeResult(tUse);
                List<InvGameItem> tRecordlist = new List<InvGameItem>(); //用于检查相同的东西，并且把ks一样的东西删掉
                foreach (var item1 in pre_itemlist) //计算原物品数组是否有重复的
                {
                    foreach (var item2 in tFindedlist)
                    {
                        if (item1.itemcfg.id == item2.itemcfg.id)
                        {
                            item1.total += item2.total;
                            tRecordlist.Add(item2);
                        }
                    }
                }
                foreach (var recorded in tRecordlist) //检查是否有重复的,如果有重赋的，就用旧的然后把新的删掉
                {
                    tFindedlist.Remove(recorded);
                }
                if (tFindedlist.Count > 0) //将新的物品加入数组
                {
                    pre_itemlist.AddRange(tFindedlist);
                }
                storage.isNeedPress3 = true;
                UpdatePreviewStorage(pre_itemlist);
                // Only the first chosen item resets the scroll view, so later additions keep the
                // current scroll position.
                if (itemlist.Count <= 1)
                {
                    storage.ResetScrollView(); //首次刷新时重置格子背景
                }
            }
            //计算预览钱栏
            if (CalDeCurrencyList(tUse).Count > 0)
            {
                List<MymoneyS> tFindedCurrencylist = CalDeCurrencyList(tUse);
                List<MymoneyS> tRecordlist = new List<MymoneyS>(); //用于检查相同的东西，并且把相同的东西删掉
                foreach (var item1 in CurrencyList) //计算原物品数组是否有重复的
                {
                    foreach (var item2 in tFindedCurrencylist)
                    {
                        if (item1.type == item2.type)
                        {
                            item1.value += item2.value;
                            tRecordlist.Add(item2);
                        }
                    }
                }
                foreach (var recorded in tRecordlist) //检查是否有重复的,如果有重赋的，就用旧的然后把新的删掉
                {
                    tFindedCurrencylist.Remove(recorded);
                }
                if (tFindedCurrencylist.Count > 0) //将新的物品加入数组
                {
                    CurrencyList.AddRange(tFindedCurrencylist);
                }
                UpdateCloneCurrency(CurrencyList);
            }
            // The price is recomputed from the whole itemlist rather than adjusted, so it matches
            // the current selection.
            int totalprice = CalTotalPrice(itemlist);
            string strPrice = string.Empty;
            strPrice = FormatPrice(totalprice);

            txtPrice.text = strPrice;
        }
      
        UpdateSlider();
    }
    /// <summary>
    /// Grid size is the number of previews but never below one page; 3 previews with pageSlotnum 20
    /// build 20 slots. New InvGameItems built from each config id and total are placed at locations
    /// 1 to n in list order.
    /// </summary>
    void UpdatePreviewStorage(List<InvGameItem> previewitemlist)
    {
        int slotnum = previewitemlist.Count;
        if (slotnum < storage.pageSlotnum)
        {
            slotnum = storage.pageSlotnum;
        }
        storage.Build(slotnum);

        List<InvGameItem> storageItems = new List<InvGameItem>();
        for (int i = 0; i < previewitemlist.Count; i++)
        {
            InvGameItem tUse = new InvGameItem(previewitemlist[i].itemcfg.id, 0, previewitemlist[i].total);
            tUse.location = (short)(i + 1);
            storageItems.Add(tUse);
        }
        storage.Fill(storageItems);
    }
    /// <summary>
    /// Returns the first 1-based slot index whose GetItem is null, or 0 if every slot in slotlist
    /// is filled.
    /// </summary>
    int FindEmptyLocation()
    {
        int location = 0;
        for (int i = 1; i <= storage.slotlist.Count; ++i)
        {
            if (storage.GetItem(i) == null)
            {
                location = i;
                break;
            }
        }
        return location;
    }
    public void RemoveSoldItem(InvGameItem item)
    {
        // The sell entry and the chosen item are both found by instance id. If the item was never
        // chosen, only the slider is refreshed.
        var ti = sellitemlist.Find(e => e.id == item.miteminfo.id);
        if (ti != null)
        {
            sellitemlist.Remove(ti);
        }
        int index = itemlist.FindIndex(e => e.miteminfo.id == item.miteminfo.id);
        if (index != -1)
        {
            #region 拆解栏恢复
            itemlist.RemoveAt(index);

            // The amounts to take back are recomputed from the passed item's own total, strengthen
            // and luck values.
            if (CalDecomposeResult(item).Count > 0)
            {
                List<InvGameItem> tFindedlist = CalDecomposeResult(item); //查找拆解栏产出

                //把需求的量返还拆解栏
                List<InvGameItem> tChangedlist = new List<InvGameItem>();
                // An entry is reduced only when it holds at least the amount to take back, so
                // totals never go below zero. Entries that reach exactly zero are removed in a
                // second pass, because removing from pre_itemlist inside this foreach would throw.
                foreach (var item1 in pre_itemlist)
                {
                    foreach (var item2 in tFindedlist)
                    {
                        if (item1.itemcfg.id == item2.itemcfg.id && item2.total <= item1.total)
                        {
                            item1.total -= item2.total;
                        }

                    }
                }
               
                for (int i = 0; i < pre_itemlist.Count; i++)
                {
                    if (pre_itemlist[i].total == 0)
                    {
                        tChangedlist.Add(pre_itemlist[i]);
                    }
                }
                foreach (var item2 in tChangedlist)
                {
                    pre_itemlist.Remove(item2);
                }
            }
            #endregion
            #region 钱栏恢复
            if (CalDeCurrencyList(item).Count > 0)
            {
                List<MymoneyS> tFindedCurrencylist = CalDeCurrencyList(item); //查找拆解栏产出
                //把需求的量返还拆解栏
                List<MymoneyS> tChangedlist = new List<MymoneyS>();
                // Same subtraction and zero-removal for currencies, keyed by type.
                foreach (var item1 in CurrencyList)
                {
                    foreach (var item2 in tFindedCurrencylist)
                    {
                        if (item1.type == item2.type && item2.value <= item1.value)
                        {
                            item1.value -= item2.value;
                        }

                    }
                }
              
                for(int i = 0; i < CurrencyList.Count; i++)
                {
                    if (CurrencyList[i].value == 0)
                    {
                        tChangedlist.Add(CurrencyList[i]);
                    }
                }
                foreach (var item2 in tChangedlist)
                {
                    CurrencyList.Remove(item2);
                }
            }
            #endregion
            // Both views are redrawn from the remaining lists, and the price is recomputed from
            // the remaining chosen items.
            storage.isNeedPress3 = true;
            UpdatePreviewStorage(pre_itemlist);
            UpdateCloneCurrency(CurrencyList);
            int totalprice = CalTotalPrice(itemlist);
            txtPrice.text = FormatPrice(totalprice);
        }
        UpdateSlider();
    }
    /// <summary>
    /// Sums sellPrice times stack total; stacks of 50×3 and 20×1 give 170.
    /// </summary>
    int CalTotalPrice(List<InvGameItem> list)
    {
        int tPrice = 0;
        foreach (var item in list)
        {
            tPrice += item.itemcfg.sellPrice * item.total;
        }
        return tPrice;
    }
    /// <summary>
    /// 万以上格式化，如56万
    /// </summary>
    string FormatPrice(int price)
    {
        string strPrice = price.ToString();
        // Only prices strictly above 10000 are shortened. 560000 becomes 56 and 12345 becomes
        // 1.23, each followed by the localized TENTHOUSAND text, while 10000 stays as is.
        if (price > Math.Pow(10, 4))
        {
            float f = price / (float)Math.Pow(10, 4);
            strPrice = Math.Round(f, 2).ToString() +  OTManager.instance.GetOT("TENTHOUSAND");
        }
        return strPrice;
    }

    //清空数据
    public void ClearQuickShop()
    {
        txtPrice.text = "0";
        sellitemlist = new List<NetProtocol.SellGoodsType>();
        itemlist = new List<InvGameItem>();
        pre_itemlist = new List<InvGameItem>();
        CurrencyList = new List<MymoneyS>();
        // Filling with the fresh empty itemlist clears the grid. Unlike OnDisable, this also
        // resets the price label.
        storage.isNeedPress3 = false;
        storage.Fill(itemlist);
        foreach (var item in CurrencyObjList)
        {
            item.SetActive(false);
        }
    }

    /// <summary>
    /// 计算拆解物品栏
    /// </summary>
    /// <returns>The decompose result.</returns>
    /// <param name="item">Item.</param>
    public List<InvGameItem> CalDecomposeResult(InvGameItem item)
    {
        List<InvGameItem> findedlist = new List<InvGameItem>();
        // With no decompose recipe for the config id the list is empty, which callers treat as no
        // material preview.
        Config.Resolvecfg f = ManagerTemplate<CraftManager>.instance.GetDecomposeRecipe(item.itemcfg.id);
        if (f == null)
        {
            return findedlist;
        }
        else
        {
            #region 基础销毁返还
            // Base returns scale with the stack: a recipe line of 2 on a stack of 3 gives 6. Lines
            // naming the same goods id are summed into one entry.
            foreach(var m in f.restoreGoods)
            {
                int index = findedlist.FindIndex(e => e.itemcfg.id == m.goodsId);
                if (index != -1)
                {
                    findedlist[index].total += (short)(m.num * item.total);
                }
                else
                {
                    InvGameItem tUse = new InvGameItem(m.goodsId, 0, (short)(m.num * item.total));
                    findedlist.Add(tUse);
                }
            }
            #endregion
            #region 强化返还
            // Strengthen and luck returns add the material list of the entry whose level equals
            // the item's strengthen or luck value. If no entry matches, nothing is added.
            if (item.miteminfo.strengthen > 0)
            {
                int index = f.restoreStrengGoods.FindIndex(e => e.level == item.miteminfo.strengthen);
                if (index != -1)
                {
                    Config.StrengLuckType nStrengLuckcfg = f.restoreStrengGoods[index];
                    foreach (var m in nStrengLuckcfg.material)
                    {
                        int tIndex = findedlist.FindIndex(e => e.itemcfg.id == m.goodsId);
                        if (tIndex != -1)
                        {
                            findedlist[tIndex].total += (short)(m.num * item.total);
                        }
                        else
                        {
                           
                            InvGameItem tUse = new InvGameItem(m.goodsId, 0, (short)m.num);
                            findedlist.Add(tUse);
                        }
                    }
                }
            }
            #endregion
            #region 幸运数据
            if (item.luck > 0)
            { 
                int index = f.restoreLuckGoods.FindIndex(e => e.level == item.luck);
                if (index != -1)
                {
                    Config.StrengLuckType nStrengLuckcfg = f.restoreLuckGoods[index];
                    foreach (var m in nStrengLuckcfg.material)
                    {
                        int tIndex = findedlist.FindIndex(e => e.itemcfg.id == m.goodsId);
                        if (tIndex != -1)
                        {
                            findedlist[tIndex].total += (short)(m.num * item.total);
                        }
                        else
                        {
                            InvGameItem tUse = new InvGameItem(m.goodsId, 0, (short)m.num);
                            findedlist.Add(tUse);
                        }
                    }
                }
            }
            #endregion
            return findedlist;
        }
    }
    //计算拆解钱栏
    public List<MymoneyS> CalDeCurrencyList(InvGameItem item)
    {
        List<MymoneyS> findedlist = new List<MymoneyS>();
        // A positive base price becomes a bind_coin entry. The list is still empty here, so this
        // always creates a new entry.
        int tBaseprice = item.itemcfg.sellPrice * item.total;
        if (tBaseprice > 0)
        {
            int tIndex = findedlist.FindIndex(e => e.type == "bind_coin");
            if (tIndex != -1)
            {
                findedlist[tIndex].value += tBaseprice;
            }
            else
            {
                MymoneyS tUse = new MymoneyS();
                tUse.type = "bind_coin";
                tUse.value = tBaseprice;
                findedlist.Add(tUse);
            }
        }
        Config.Resolvecfg f = ManagerTemplate<CraftManager>.instance.GetDecomposeRecipe(item.itemcfg.id);
        if (f == null)
        {
            return findedlist;
        }
        else
        {
            #region 基础销毁返还
            // Recipe currencies are scaled by the stack total and merged by type, so a recipe
            // bind_coin adds onto the base price entry.
            foreach (var t in f.restoreCurrency)
            {
                int index = findedlist.FindIndex(e => e.type == t.type);
                if (index != -1)
                {
                    findedlist[index].value += t.value * item.total;
                }
                else
                {
                    MymoneyS tUse = new MymoneyS();
                    tUse.type = t.type;
                    tUse.value = t.value * item.total;
                    findedlist.Add(tUse);
                }
            }
            #endregion
        }
        return findedlist;
    }
    //钱克隆物品
    void UpdateCloneCurrency(List<MymoneyS> showCurrencys)
    {
        // Rows are matched to list positions. Missing clones are made from the template, which is
        // active at that moment so the copies are created active, and rows with a positive value
        // are initialised. showIndex ends at the last positive entry and every clone after it is
        // hidden; two positive entries with four clones hide clones 2 and 3.
        if (showCurrencys != null)
        {
            nCurrencyObj.gameObject.SetActive(true);
            int showIndex = -1;
            for (int i = 0; i < showCurrencys.Count; i++)
            {
                CurrencyOption option = null;
                GameObject objuse = null;
                if (i >= CurrencyOptList.Count)
                {
                    GameObject g = NGUITools.AddChild(nParentObj.gameObject, nCurrencyObj);
                    option = g.GetComponentInChildren<ClonePrefab>().GetObject<CurrencyOption>(true);
                    objuse = g;

                    CurrencyOptList.Add(option);
                    CurrencyObjList.Add(g);
                }
                else
                {
                    option = CurrencyOptList[i];
                    objuse = CurrencyObjList[i];
                }
                if (showCurrencys[i].value > 0)
                {
                    showIndex = i;
                    objuse.gameObject.SetActive(true);
                    CurrencyOptList[i].Init(CurrencyParam.Create(showCurrencys[i].type, showCurrencys[i].value));
                }
            }
            for (int i = 0; i < CurrencyObjList.Count; i++)
            {
                if (showIndex < i)
                {
                    CurrencyObjList[i].SetActive(false);
                }
            }
        }
        // The template is hidden again and the table repositioned to lay out the visible rows.
        nCurrencyObj.gameObject.SetActive(false);
        nParentObj.Reposition();
    }

}
/// <summary>
/// Mutable currency entry. Merging in AddSoldItem and RemoveSoldItem changes value in place on the
/// instances held by CurrencyList.
/// </summary>
public class MymoneyS
{
    public string type; //item类型
    public int value;   //item数量
}
