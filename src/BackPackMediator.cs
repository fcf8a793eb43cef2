/*
 * Mediates the backpack screen and the panels that share its slot grid: warehouse transfer,
 * quick-shop selling and player trade. HandleNotification routes every subscribed notification
 * name to a private handler. Most handlers first resolve their panel through lookup properties
 * that query UIManager on each read, so they do nothing while that panel is closed. Selecting a
 * backpack item picks one mode in a fixed priority (trade, warehouse, quick shop, then the normal
 * tips popup); normal mode builds the popup's buttons in the shared nameList/keyList pair, and the
 * clicks come back through ClickTipsBt. OnRegister and OnRemove attach and detach the same event
 * and protocol listeners, which refresh the grid, money text and popups when item, player or trade
 * state changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Config;
using NetProtocol;

/// <summary>
/// 背包界面
/// </summary>
public class BackPackMediator : Mediator
{
    /// <summary>
    /// Hides the base Mediator.NAME with this mediator's key; the constructor passes it to the base
    /// class as this mediator's name.
    /// </summary>
    public static new string NAME = "BackPackMediator";

    /// <summary>
    /// Parallel lists of button labels and keys for the tips popup. AddBtLis adds or removes a
    /// label and a key together, keyed on the label. NormalBackPack hands both arrays to
    /// CreateBtList and then clears them, so they are empty between selections.
    /// </summary>
    List<string> nameList = new List<string>();
    List<string> keyList = new List<string>();

    private BackPackScene _scene;
    private GameObject rolepanel;
    private GameObject propertypanel;
    /// <summary>
    /// Filled by OnClickbtnUse when the used item has one of three listed config ids. UseLuckOil
    /// reads them to redraw or close that same popup once the protocol reply arrives.
    /// </summary>
    private InvGameItem oilItem;
    private NewNormalTips goTips;
    /// <summary>
    /// Set true by _OnTradeStart and false by _OnTradeEnd, but only while the backpack UI resolves.
    /// </summary>
    private bool inTrade;

    private BackPackPanel _UI
    {
        get {
            // Nothing is cached: each read asks UIManager again, and the standalone backpack panel
            // takes precedence over the one inside RoleComPanel. Null means neither host is
            // loaded.
            BackPackViewPanel mViewPanel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/BackPack/BackPackPanel") as BackPackViewPanel;
            RoleComPanel mRolePanel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/BackPack/RoleComPanel") as RoleComPanel;
            if (mViewPanel)
            {
                return mViewPanel.GetComponentInChildren<BackPackPanel>();
            }
            else if (mRolePanel){
                return mRolePanel.GetComponentInChildren<BackPackPanel>();
            }
            else{
                return null;
            }
        }
    }
    private TradBackPackPanel _tradebackUI
    {
        get
        {
            // Cast with as, so this is null when the panel is not loaded or is of another type.
            TradBackPackPanel mViewPanel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Trade/TradBackPanel") as TradBackPackPanel;
            return mViewPanel;
        }
    }
    private WarehousePanel _wareUI
    {
        get
        {
            // Only the RoleComPanel host is searched. A warehouse child found there is enough for
            // OnSelectBackpackItem to take the warehouse path, even when the standalone warehouse
            // panel is not shown.
            RoleComPanel mRolePanel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/BackPack/RoleComPanel") as RoleComPanel;
            if (mRolePanel)
            {
                return mRolePanel.GetComponentInChildren<WarehousePanel>();
            }
            else {
                return null;
            }
        }
    }
    private QuickShopPage _qsUI
    {
        get {
            // Same precedence as _UI: the standalone quick-shop panel first, then RoleComPanel. A
            // non-null result switches backpack selection to selling mode and makes storage
            // refreshes re-mark the queued sale items.
            QuickShopViewPanel mViewPanel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/BackPack/QuickShopPanel") as QuickShopViewPanel;
            RoleComPanel mRolePanel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/BackPack/RoleComPanel") as RoleComPanel;
            if (mViewPanel)
            {
                return mViewPanel.GetComponentInChildren<QuickShopPage>();
            }
            else if (mRolePanel)
            {
                return mRolePanel.GetComponentInChildren<QuickShopPage>();
            }
            else
            {
                return null;
            }
        }
    }
    /// <summary>
    /// The data argument is ignored; only NAME reaches the base constructor.
    /// </summary>
    public BackPackMediator(object data)
			: base(BackPackMediator.NAME)
	{
		
	}


    /// <summary>
    /// Notification定义
    /// </summary>
    /// <returns></returns>
    public override IList<string> ListNotificationInterests()
    {
        // Each name here has a matching case in HandleNotification. A name added here without a
        // case would be delivered and then dropped, because the switch has no default.
        List<string> mList = new List<string>();
        mList.Add("BACKPACK_SHOW_PANEL");
        mList.Add("ROLE_SHOW_PANEL");
        mList.Add("BACKPACK_REF_PANEL2");
        mList.Add("BACKPACK_REF_STORAGE");
        mList.Add("BACKPACK_REF_FAKE_STORAGE");
        mList.Add("BACKPACK_REF_QUICKSHOP");
        mList.Add("BACKPACK_STORAGE_PAGE_CHANGE");
        mList.Add("BACKPACK_SELECT_ITEM");
        mList.Add("BACKPACK_PUT_QUICK_SHOP_ITEM_BACK");
        mList.Add("BACKPACK_CLOSE_QUICKSHOP");
        mList.Add("BACKPACK_PUT_TRADE_ITEM_BACK");
        mList.Add("BACKPACK_SELL_ITEMS_SUCCESS");
        mList.Add("BACKPACK_CHOOSE_BIND_ITEM_TO_TRADE");
        mList.Add("BACKPACK_CHOOSE_CANT_SOLD_ITEM");
        mList.Add("BACKPACK_DISABLE_FUNCTION");
        mList.Add("BACKPACK_PUT_TRADE_NUM_ITEM_BACK");
        mList.Add("BACKPACK_PREPARE_TRADE_ITEM");
        mList.Add("BACKPACK_TRADE_MARK_ITEM");
        mList.Add("BACKPACK_SEND_QUICKSHOP_ITEM");
        mList.Add("TRAD_BACKPACK_SELECT_ITEM");
        return mList;
    }

    /// <summary>
    /// 处理Notification消息
    /// </summary>
    /// <param name="notification"></param>
    public override void HandleNotification(INotification notification)
    {
        // Bodies are cast directly, so each sender must supply the type its case expects.
        // BACKPACK_DISABLE_FUNCTION needs a bool, and BACKPACK_TRADE_MARK_ITEM needs a boxed long
        // item id.
        switch (notification.Name)
        {
            case "BACKPACK_SHOW_PANEL":
                OnShowBackpack();
                break;
            case "ROLE_SHOW_PANEL":
                OnShowRole();
                break;
            case "BACKPACK_REF_PANEL2":
                OnRefPanel2();
                break;
            case "BACKPACK_REF_STORAGE":
                OnRefStorage();
                break;
            case "BACKPACK_REF_FAKE_STORAGE":
                OnRefFakeStorage((FakeStoragePage)notification.Body);
                break;
            case "BACKPACK_REF_QUICKSHOP":
                OnRefQuickShop();
                break;
            case "BACKPACK_STORAGE_PAGE_CHANGE":
                OnStoragePageChange();
                break;
            case "BACKPACK_SELECT_ITEM":
                OnSelectBackpackItem((InvGameItem)notification.Body);
                break;
            case "TRAD_BACKPACK_SELECT_ITEM":
                OnSelectTradBackpackItem((InvGameItem)notification.Body);
                break;
            case "BACKPACK_PUT_QUICK_SHOP_ITEM_BACK":
                OnPutQuickShopItemBack((InvGameItem)notification.Body);
                break;
            case "BACKPACK_CLOSE_QUICKSHOP":
                OnCloseQuickShop();
                break;
            case "BACKPACK_PUT_TRADE_ITEM_BACK":
                OnPutTradeItemBack((TransactionGoods)notification.Body);
                break;
            case "BACKPACK_CHOOSE_BIND_ITEM_TO_TRADE":
                OnChooseBindItemToTrade();
                break;
            case "BACKPACK_SELL_ITEMS_SUCCESS":
                OnSellItemsSuccess();
                break;
            case "BACKPACK_CHOOSE_CANT_SOLD_ITEM":
                OnChooseCantSoldItem();
                break;
            case "BACKPACK_DISABLE_FUNCTION":
                OnDisableFunction((bool)notification.Body);
                break;
            case  "BACKPACK_PREPARE_TRADE_ITEM":
                OnPrepareTradeItem((InvGameItem)notification.Body);
                break;
            case "BACKPACK_TRADE_MARK_ITEM":
                // The long overload is chosen here, so this body is an item id, not an
                // InvGameItem.
                TradBackpackMarkChooseSlot((long)notification.Body);
                break;
            case "BACKPACK_SEND_QUICKSHOP_ITEM":
                OnGetQuickShopItem((TradeItem)notification.Body);
                break;
            case "BACKPACK_PUT_TRADE_NUM_ITEM_BACK":
                OnPutTradeNumItemBack((InvGameItem)notification.Body);
                break;
        }
    }

    /// <summary>
    /// 打开背包界面
    /// </summary>
    private void OnShowBackpack()
    {
        // Works as a toggle. A hidden panel is opened; a shown one is closed only if _UI resolves
        // and no trade panel is up, so the backpack stays open during a trade.
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/BackPack/BackPackPanel"))
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/BackPack/BackPackPanel", true, string.Empty, 0, null, 100);
        }
        else if (_UI != null && !ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Trade/TradePanel"))
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/BackPack/BackPackPanel");
        }
    }

    /// <summary>
    /// RolePanel's close: the role panel sits alone or inside RoleComPanel; the notification closes
    /// whichever holds it.
    /// </summary>
    private void OnShowRole()
    {
        UIManager ui = ManagerTemplate<UIManager>.instance;
        if (ui.isPanelShow("UI/Prefab/BackPack/RoleComPanel"))
            ui.CloseUIPanel("UI/Prefab/BackPack/RoleComPanel");
        else
            ui.CloseUIPanel(ResConfig.PERSIONAL_PANEL);
    }

    private void OnRefPanel2() {
    }
    /// <summary>
    /// 刷新背包间隔
    /// </summary>
    private void OnRefStorage()
    {
        // Sorting by location before UpdateStoragePage keeps the items in slot order on the page.
        if (_UI != null)
        {
            List<InvGameItem> sorteditems = ManagerTemplate<ItemManager>.instance.BackpackList;
            sorteditems.Sort(new ItemManager.SortItemByLoc());
            _UI.bStorage.UpdateStoragePage(sorteditems);
        }
    }

    /// <summary>
    /// 刷新未开放背包
    /// </summary>
    private void OnRefFakeStorage(FakeStoragePage fp)
    {
        if (_UI != null)
        {
            List<int> levellist = new List<int>();
            // Expands each unextended slot config into one entry per cell holding that config's
            // player level. For example, configs {extendCells 2, playerLv 30} and {extendCells 3,
            // playerLv 40} give [30,30,40,40,40].
            ManagerTemplate<ItemManager>.instance.GetUnExtendSlotCfg().ForEach(e=>{
                for (int t = 1; t <= e.extendCells;t++ )
                { levellist.Add(e.playerLv);
                }
            });
            // A fakelength of 0 keeps the whole list. Otherwise the last fakelength entries are
            // kept, so fakelength 2 on the list above gives [40,40]. If the list is shorter than
            // fakelength, it passes through whole.
            if (fp.fakelength != 0 && levellist.Count >= fp.fakelength) { levellist = levellist.GetRange(levellist.Count - fp.fakelength, fp.fakelength); }
            _UI.fakestorage.Fill(levellist, fp.startpoint);
        }
    }

    /// <summary>
    /// 刷新贩售商店
    /// </summary>
    private void OnRefQuickShop()
    {
        if (_UI != null)
        {
            // Turns on the backpack's extended-function state, the same flag that trade start sets
            // and quick-shop close clears.
            _UI.SetBackpackExtendFunc(true);
        }
    }

    /// <summary>
    /// 背包页面换页
    /// </summary>
    private void OnStoragePageChange()
    {
        // Marks every item queued for sale again, so queued items on the newly shown storage page
        // carry their mask.
        if (_qsUI != null)
        {
            _qsUI.Itemlist.ForEach(e => {
                MarkChooseSlot(e);
            });
        }
    }

    /// <summary>
    /// 在背包中选中物品
    /// </summary>
    /// <param name="item"></param>
    private void OnSelectBackpackItem(InvGameItem item)
    {
        if (_UI != null)
        {
            // The order of these checks sets precedence: trade beats warehouse, and warehouse
            // beats quick shop. Only when none applies does the normal tips popup open.
            if (ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Trade/TradePanel"))
            {

                TradeBackPack(item);
            }
            else if (ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Warehourse/WareHousePanel") || _wareUI!=null)
            {
                WarehouseBackpack(item);
                return;
            }
            else if (_qsUI != null)
            {
                //有贩售界面，则进行贩售操作
                QuickShopBackpack(item);
            }
            else
            {
                //进行一般操作
                NormalBackPack(item);
            }
        }
    }

    /// <summary>
    /// 选择交易物品
    /// </summary>
    /// <param name="item"></param>
    private void OnSelectTradBackpackItem(InvGameItem item)
    {
        // Needs both the trade backpack panel and the trade panel. A selection made while only one
        // of them is open is ignored.
        if(_tradebackUI != null && ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Trade/TradePanel")){
            TradeBackPack(item);
        }
    }



    /// <summary>
    /// 使用物品
    /// </summary>
    /// <param name="go"></param>
    private void OnClickbtnUse(NewNormalTips go)
    {
        // The item is read from go before any check, so go itself must be non-null; only the item
        // is tested for null.
        InvGameItem item = go.nCurTipsExData.nItem;

        if (item != null)
        {
            ItemManager.TRYUSE tryuse = ManagerTemplate<ItemManager>.instance.TryUseItem(item.itemcfg);
            if (tryuse == ItemManager.TRYUSE.CAN_USE)
            {
                // Items with type 8 or 31, or subtype 903, 904 or 907, skip the direct use
                // request. The subtype UI lookup below still runs for them.
                if (item.itemcfg.type != 8 && item.itemcfg.subtype != 907 && item.itemcfg.subtype != 903 && item.itemcfg.subtype != 904 && item.itemcfg.type != 31)
                {
                    ItemManager.UseItem(item.miteminfo.id, 1);
                }
                Config.SubTypeuiCfg subtypecfg = ManagerTemplate<ItemManager>.instance.GetSubtypeUICfg(item.itemcfg.subtype);
                // When the subtype has a UI config, its panel opens with the backpack named as the
                // close target, but only if isOpenUI passes for that function id. Otherwise tip
                // 3524 is shown.
                if (subtypecfg != null)
                {
                    if (ManagerTemplate<PlayerManager>.instance.isOpenUI(subtypecfg.funcid))
                    {
                        CloseParam closeparam = new CloseParam();
                        closeparam.name = "UI/Prefab/BackPack/BackPackPanel";
                        ManagerTemplate<UIManager>.instance.ShowUIPanel(subtypecfg.ui.panel,
                            true,
                            subtypecfg.ui.func,
                            subtypecfg.funcid,
                            closeparam);
                    }
                    else
                    {
                        TipsManager.ShowTip(3524);
                    }
                }
            }
            else
            {
                // The failing enum member's name, prefixed with TRY_, is used as a text key. Its
                // text and the item action text fill tip 3251.
                string s1 = "TRY_" + tryuse.ToString();
                string ss1 = PrireLin.Managers.OTManager.instance.GetOT(s1);
                string ss2 = PrireLin.Managers.OTManager.instance.GetOT("USE_ACTION_ITEM");
                TipsManager.ShowTip(3251, ss1, ss2);
            }
        }

        // For these three ids the popup stays open and is remembered, so UseLuckOil can update it
        // when the server answers. Every other case closes the tips at once.
        if (item != null && (item.itemcfg.id == 207001 || item.itemcfg.id == 5104001 || item.itemcfg.id == 5104002))
        {
            oilItem = item;
            goTips = go;
        }
        else
        {
            ManagerTemplate<UIManager>.instance.CloseTips();
        }
    }

    private void OnClickbtnEquip(NewNormalTips go)
    {
        InvGameItem item = go.nCurTipsExData.nItem;
        // The item is not null-checked here. Cultivation-type equipment that passes CanUse is
        // still not equipped from this button, and the tips close in every branch.
        if (ManagerTemplate<ItemManager>.instance.CanUse(item.itemcfg))
        {
            if ((EquipConfig.EquipType)item.itemcfg.type != EquipConfig.EquipType.EQUIP_CULTIVATION) 
            {
                ItemManager.EquipItem(item);
            }
        }
        else
        {
            ItemManager.TRYUSE tryuse = ManagerTemplate<ItemManager>.instance.TryUseItem(item.itemcfg);
            string s1 = "TRY_" + tryuse.ToString();
            string ss1 = PrireLin.Managers.OTManager.instance.GetOT(s1);
            string ss2 = PrireLin.Managers.OTManager.instance.GetOT("USE_ACTION_EQUIP");
            TipsManager.ShowTip(3251, ss1, ss2);
        }
        ManagerTemplate<UIManager>.instance.CloseTips();
    }

    private void OnClickbtnDecompose(NewNormalTips go)
    {
        InvGameItem item = go.nCurTipsExData.nItem;
        if (item != null)
        {
            // The parameter is 0# followed by the instance id; for example, id 123 gives "0#123".
            string param = "0#"+item.miteminfo.id.ToString();
            CloseParam closeparam = new CloseParam();
            closeparam.name = "UI/Prefab/BackPack/BackPackPanel";
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Craft/CraftPanel2", true, param, 13, closeparam);
            ManagerTemplate<UIManager>.instance.CloseTips();
        }
    }

    private void OnClickbtnCompose(NewNormalTips go)
    {
        InvGameItem item = go.nCurTipsExData.nItem;
        if (item != null)
        {
            int targetrecipe = 0;
            // Later matches overwrite earlier ones, so the last open recipe in composeRecipeId
            // order wins. If none is open, targetrecipe stays 0 and the parameter becomes "1#0".
            item.itemcfg.composeRecipeId.ForEach(e =>
            {
                Composecfg composecfg = ManagerTemplate<CraftManager>.instance.GetComposeRecipe(e);
                if (ManagerTemplate<CraftManager>.instance.isRecipeOpen(composecfg))
                {
                    targetrecipe = e;
                }
            });
            string param = "1#" + targetrecipe.ToString();
            CloseParam closeparam = new CloseParam();
            closeparam.name = "UI/Prefab/BackPack/BackPackPanel";
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Craft/CraftPanel2", true, param, 13, closeparam);
            ManagerTemplate<UIManager>.instance.CloseTips();

        }
    }

    private void OnClickbtnMultiUse(NewNormalTips go)
    {
        InvGameItem item = go.nCurTipsExData.nItem;
        if (item != null)
        {
            ItemManager.TRYUSE tryuse = ManagerTemplate<ItemManager>.instance.TryUseItem(item.itemcfg);
            if (tryuse == ItemManager.TRYUSE.CAN_USE)
            {
                // Uses the count chosen in the popup. Unlike single use, there is no type or
                // subtype exclusion and no isOpenUI check before the subtype panel opens.
                ItemManager.UseItem(item.miteminfo.id, go.GetCurSelectNum());
                // open windows here
                Config.SubTypeuiCfg subtypecfg = ManagerTemplate<ItemManager>.instance.GetSubtypeUICfg(item.itemcfg.subtype);
                if (subtypecfg != null)
                {
                    CloseParam closeparam = new CloseParam();
                    closeparam.name = "UI/Prefab/BackPack/BackPackPanel";
                    ManagerTemplate<UIManager>.instance.ShowUIPanel(subtypecfg.ui.panel,
                        true,
                        subtypecfg.ui.func,
                        subtypecfg.funcid, closeparam);
                }
            }
            else
            {
                string s1 = "TRY_" + tryuse.ToString();
                string ss1 = PrireLin.Managers.OTManager.instance.GetOT(s1);
                string ss2 = PrireLin.Managers.OTManager.instance.GetOT("USE_ACTION_ITEM");
                TipsManager.ShowTip(3251, ss1, ss2);
            }

        }
        ManagerTemplate<UIManager>.instance.CloseTips();
    }

    private void OnClickbtnShow(NewNormalTips go)
    {
        InvGameItem item = go.nCurTipsExData.nItem;
        // Copies the instance id, config id, names and bind flag into ChatShowGoods and hands it
        // on through CHAT_SHOW_GOODS; no chat panel is opened here.
        ChatShowGoods showitem = new ChatShowGoods();
        showitem.goodId = item.miteminfo.id;
        showitem.goodcfgId = item.miteminfo.goods_id;
        showitem.goodName = item.itemcfg.name;
        showitem.showName = item.itemcfg.goodsName;
        showitem.isbind = item.miteminfo.bind;
        SendNotification("CHAT_SHOW_GOODS", showitem);
        ManagerTemplate<UIManager>.instance.CloseTips();
    }

    private void OnClickbtnShowAuction(NewNormalTips go)
    {
        //打开拍卖行
        CloseParam closeparam = new CloseParam();
        closeparam.name = "UI/Prefab/BackPack/BackPackPanel";
        // Opens the sell hall with the backpack as close target; the selected item is not passed
        // along.
        ManagerTemplate<UIManager>.instance.ShowUIPanel(ResConfig.SELL_HALL_PANEL, true, string.Empty, 0, closeparam);
        ManagerTemplate<UIManager>.instance.CloseTips();
    }

    private void OnClickbtnShowCraftPageRefresh(NewNormalTips go)
    {
        CloseParam closeparam = new CloseParam();
        closeparam.name = "UI/Prefab/BackPack/BackPackPanel";
        // Opens the craft panel with the fixed parameter "5". Any item context comes only from
        // what NormalBackPack stored on CraftManager.
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Craft/CraftPanel2", true, "5", 0, closeparam);
        ManagerTemplate<UIManager>.instance.CloseTips();
    }

    private void ClickTipsBt(string keyName, NewNormalTips tips) {
        // Callback given to CreateBtList. It maps a button key back to its handler, and an unknown
        // key does nothing.
        switch (keyName) { 
            case "sy":
                OnClickbtnUse(tips);
                break;
            case "zb":
                OnClickbtnEquip(tips);
                break;
            case "fj":
                OnClickbtnDecompose(tips);
                break;
            case "hc":
                OnClickbtnCompose(tips);
                break;
            case "plsy":
                OnClickbtnMultiUse(tips);
                break;
            case "zs":
                OnClickbtnShow(tips);
                break;
            case "js":
                OnClickbtnShowAuction(tips);
                break;
            case "xl":
                OnClickbtnShowCraftPageRefresh(tips);
                break;
        }
    }

    /// <summary>
    /// Presence is judged by label alone. With va false, an existing label is removed along with
    /// the given key; with va true, a missing label is added with its key. Adding a label already
    /// present, or removing one that is absent, changes nothing, so a later call can withdraw a
    /// button an earlier call offered.
    /// </summary>
    private void AddBtLis(string name,string key,bool va = true) {
        //先检查是否为保留键
        if (nameList.Contains(name))
        {
            if (!va)
            {
                nameList.Remove(name);
                keyList.Remove(key);
            }
        }
        else {
            //该功能是否开启
            if (va)
            {
                nameList.Add(name);
                keyList.Add(key);
            }
        }
    }

    private void NormalBackPack(InvGameItem item){
        if (item != null)
        {//更新物品列表
            // A selected item found in NewGetGoodsList loses its new marker: the matching slot's
            // new icon is hidden and the list entry is removed, so the marker clears on first
            // selection.
            int ind = ManagerTemplate<ItemManager>.instance.NewGetGoodsList.FindIndex(e => e.miteminfo.id == item.miteminfo.id);
            if (ind != -1)
            {
                //是否需要刷新面板上New标记
                if (_UI != null) {
                    int sloti = -1;
                    for (int i = 0; i < _UI.bStorage.slotlist.Count;i++ )
                    {
                        // Slots may be empty or hold items without miteminfo, so both are checked
                        // before comparing ids; the first match is used.
                        if (_UI.bStorage.slotlist[i].slotItem != null && _UI.bStorage.slotlist[i].slotItem.miteminfo != null && _UI.bStorage.slotlist[i].slotItem.miteminfo.id == item.miteminfo.id) { sloti = i;break; }
                    }
                    if (sloti != -1) { _UI.bStorage.slotlist[sloti].mCommonItemSlot.icoNewAdd.gameObject.SetActive(false); }
                }
                ManagerTemplate<ItemManager>.instance.NewGetGoodsList.RemoveAt(ind);
            }
            NewNormalTips backpack = ManagerTemplate<UIManager>.instance.CreateTips();
            backpack.SetTipsType(TIPS_TYPE.TT_BACKNORAML);
            //对比情况
            List<InvGameItem> mHasEquipList = ManagerTemplate<ItemManager>.instance.HasEquip(item);
            bool hasEquip = ManagerTemplate<ItemManager>.instance.CanUse(item.itemcfg);
            if (hasEquip)
            {
                if (mHasEquipList.Count == 1)
                {
                    InvGameItem item1 = mHasEquipList[0];
                    backpack.AddCompare(item1, "佩戴后属性");
                }
                else if (mHasEquipList.Count == 2)
                {
                    InvGameItem item1 = mHasEquipList[0];
                    InvGameItem item2 = mHasEquipList[1];
                    backpack.AddCompare(item1, "对比右手");
                    backpack.AddCompare(item2, "对比左手");
                }
            }
			if (item.itemcfg != null) {
                var sty = item.itemcfg.type;
                // For cultivation, taliman and art types, sy is withdrawn and zb follows hasEquip.
                // For all other types it is the reverse.
                if ((EquipConfig.EquipType)sty == EquipConfig.EquipType.EQUIP_CULTIVATION || (EquipConfig.EquipType)sty == EquipConfig.EquipType.EQUIP_TALIMAN || (EquipConfig.EquipType)sty == EquipConfig.EquipType.EQUIP_ART)
                {
                    AddBtLis("使  用", "sy", false);
                    AddBtLis("装  备", "zb", hasEquip);
                }
                else {
                    AddBtLis("使  用", "sy", hasEquip);
                    AddBtLis("装  备", "zb", false);
                }
                
                // Consignment (js) needs three things: an unbound item, a career that differs from
                // the player's or is 0, and isOpenUI(33).
                if (item.miteminfo.bind == 0)
                {
                    //寄售门槛只有-- 未绑定 -- 以及【职业限制】不加入寄售
                    if (item.itemcfg.career != PlayerManager.me.career || item.itemcfg.career == 0)
                    {
                        if (ManagerTemplate<PlayerManager>.instance.isOpenUI(33))
                        {
                            AddBtLis("寄  售", "js", true);
                        }
                    }
                }
                //洗炼只显示在装备上
                if (item.itemcfg.career == PlayerManager.me.career && ManagerTemplate<ItemManager>.instance.HasEquip(item).Count > 0 && item.miteminfo.is_random == 1 && ManagerTemplate<ItemManager>.instance.HasEquip(item)[0].miteminfo.is_random == 1 && ManagerTemplate<PlayerManager>.instance.isOpenUI(13))
                {
                    ManagerTemplate<CraftManager>.instance.nRefreshItem = ManagerTemplate<ItemManager>.instance.HasEquip(item)[0];
                    ManagerTemplate<CraftManager>.instance.nRefreshItem_2 = item;
                    AddBtLis("洗  炼", "xl", true);
                }
                // An opearType of 0 withdraws sy even if it was offered above.
                if (item.itemcfg.opearType == 0) {
                    AddBtLis("使  用", "sy", false);
                }
                if (item.itemcfg.canDecompose == 1 && ManagerTemplate<PlayerManager>.instance.CheckOwnFunction(13)) {
                } 
                // hc is offered only when canCompose is 1 and CheckOwnFunction(13) passes; in any
                // other case it is withdrawn.
                if (item.itemcfg.canCompose == 1 && ManagerTemplate<PlayerManager>.instance.CheckOwnFunction(13))
                {
                    AddBtLis("合  成", "hc", true);
                }
                else {
                    AddBtLis("合  成", "hc", false);
                }
                
                var subcfg = ManagerTemplate<ItemManager>.instance.GetSubtypeUICfg(item.itemcfg.subtype);
                if (subcfg != null)
                {
                    // With multipleuse 1, sy is withdrawn and a button with the same label but key
                    // plsy follows hasEquip. SetCompute receives the same flag.
                    if (subcfg.multipleuse == 1)
                    {
                        AddBtLis("使  用", "sy", false);
                        AddBtLis("使  用", "plsy", hasEquip);
                        backpack.SetCompute(hasEquip);
                    }
                    else
                    {
                        AddBtLis("批量使用", "plsy", false);
                    }
                }
                else { AddBtLis("批量使用", "plsy", false); }
			}
			 
			// zs is always offered. The lists are cleared right after CreateBtList, so the next
			// selection starts from empty.
			AddBtLis("展  示","zs",true);
            backpack.CreateBtList(nameList.ToArray(),keyList.ToArray(), ClickTipsBt);
            nameList.Clear();
            keyList.Clear();
           
            backpack.ShowTips(item);
        }
    }

    /// <summary>
    /// Only items with sell 1 or canDecompose 1 are accepted. A new item is queued with its whole
    /// stack total. Selecting an item already queued sends BACKPACK_PUT_QUICK_SHOP_ITEM_BACK, which
    /// this mediator handles by removing it, so a second click toggles it off.
    /// </summary>
    public void QuickShopBackpack(InvGameItem item)
    {
        if (_qsUI != null)
        {
            if (item.itemcfg.sell == 1 || item.itemcfg.canDecompose == 1)
            {
                if (!_qsUI.Itemlist.Exists(e => e.miteminfo.id == item.miteminfo.id))
                {
                    TradeItem mSellItem = new TradeItem(item, item.miteminfo.total);
                    _qsUI.AddSoldItem(mSellItem);
                }
                else
                {
                    SendNotification("BACKPACK_PUT_QUICK_SHOP_ITEM_BACK", item);
                }
            }
            else
            {
                TipsManager.ShowTip(3611);
            }
            //刷新图标
            _qsUI.Itemlist.ForEach(e =>
            {
                MarkChooseSlot(e);
            });
        }
    }
       
    /// <summary>
    /// 交易时选择背包栏物品
    /// </summary>
    /// <param name="item"></param>
    private void TradeBackPack(InvGameItem item)
    {
        // Bound items are refused with a tip. A stack above 1 goes through the quantity panel. A
        // single item is sent at once as a TradeItem to BackPackCommand with type
        // BACKPACK_SEND_TRADE_ITEM. In both paths the trade slot is marked.
        if(item.miteminfo.bind == 0 ){
            if (item.miteminfo.total > 1) {
                if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Backpack/TradeNumPanel"))
                {
                    ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Backpack/TradeNumPanel", false, string.Empty, 0, null);
                }
                // The panel is fetched after ShowUIPanel. If it is still null, the quantity update
                // is skipped, but the slot is marked anyway.
                TradeNumPanel mTradenumpanel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Backpack/TradeNumPanel") as TradeNumPanel;
                if (mTradenumpanel != null)
                {
                    mTradenumpanel.UpdateTradeNumPanel(item);
                }
                TradBackpackMarkChooseSlot(item);
            }
            else
            {
                TradeItem mtradeItem = new TradeItem(item, item.miteminfo.total);

                SendNotification(BackPackCommand.NAME, mtradeItem, "BACKPACK_SEND_TRADE_ITEM");
                TradBackpackMarkChooseSlot(item);

            }
        }
        else
        {
            TipsManager.ShowTip(1001003);
        }
    }

    /// <summary>
    /// 移动进仓库
    /// </summary>
    /// <param name="item"></param>
    private void WarehouseBackpack(InvGameItem item) {
        // The full-warehouse check comes before the null check, so a full warehouse shows tip 309
        // even for a null item.
        if (ManagerTemplate<ItemManager>.instance.isWarehouseFull()) { TipsManager.ShowTip(309); return; }
        if (item != null) {
            GoodsMoveBagToStoreReq req = new GoodsMoveBagToStoreReq();
            // Each request carries exactly one instance id.
            req.ids = new long[]{item.miteminfo.id};
            SendNotification(BackPackCommand.NAME, req, "BACKPACK_MOVE_TO_WAREHOUSE");
        }
    }

    /// <summary>
    /// 贩售商店中放回物品至背包
    /// </summary>
    /// <param name="item"></param>
    private void OnPutQuickShopItemBack(InvGameItem item)
    {
        if (item != null)
        {
            if (_UI != null)
            {
                if (_qsUI != null)
                {
                    // All backpack masks are cleared and then rebuilt from the remaining queue,
                    // because masks are not tracked per item and only the removed item's mask must
                    // disappear.
                    _qsUI.RemoveSoldItem(item);
                    //减少贩售商店物品栏的标记
                    List<BackpackSlot> mUISlotlist = _UI.bStorage.slotlist;
                    mUISlotlist.ForEach(e =>
                    {
                        e.iconMask.SetActive(false);
                    });
                    //刷新贩售商店图标
                    _qsUI.Itemlist.ForEach(e =>
                    {
                        MarkChooseSlot(e);
                    });
                }
            }
        }
    }

    /// <summary>
    /// 物品选中
    /// </summary>
    /// <param name="item">Item.</param>
    private void MarkChooseSlot(InvGameItem item)
    {
            if (_UI != null)
            {
                List<BackpackSlot> mUISlotlist = _UI.bStorage.slotlist;
                // Only occupied slots are searched, and only the first slot with the id is marked.
                // An absent id does nothing. This only turns masks on, so callers clear them first
                // when an item leaves.
                List<BackpackSlot> mItemSlotlist = mUISlotlist.FindAll(e => e.slotItem != null);
                int index = mItemSlotlist.FindIndex(e => e.slotItem.miteminfo.id == item.miteminfo.id);
                if (index != -1)
                {
                    mItemSlotlist[index].iconMask.SetActive(true);
                }
            }
    }

    /// <summary>
    /// 交易背包选中
    /// </summary>
    /// <param name="item"></param>
    private void TradBackpackMarkChooseSlot(InvGameItem item)
    {
        TradBackpackMarkChooseSlot(item.miteminfo.id);
    }

    /// <summary>
    /// Same rule as MarkChooseSlot, applied to the trade backpack grid: the first occupied slot
    /// with this id gets its mask, and a missing id does nothing.
    /// </summary>
    private void TradBackpackMarkChooseSlot(long id){
        if (_tradebackUI != null)
        {
            List<UIStorageSlot> mUISlotlist = _tradebackUI.storage.slotlist;
            List<UIStorageSlot> mItemSlotlist = mUISlotlist.FindAll(e => e.slotItem != null);
            int index = mItemSlotlist.FindIndex(e => e.slotItem.miteminfo.id == id);
            if (index != -1)
            {
                mItemSlotlist[index].iconMask.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 关闭贩售界面
    /// </summary>
    private void OnCloseQuickShop()
    {
        if (_UI != null)
        {
            // Clears the extended-function state and every slot mask, so no queued-item marks
            // outlive the quick shop.
            _UI.SetBackpackExtendFunc(false);
            //清空背包物品栏的图标
            List<BackpackSlot> mUISlotlist = _UI.bStorage.slotlist;
            mUISlotlist.ForEach(e => { e.iconMask.SetActive(false); });
        }
    }

    /// <summary>
    /// 贩售商店中取出物品
    /// </summary>
    /// <param name="titem"></param>
    private void OnGetQuickShopItem(TradeItem titem)
    {
        if (_qsUI != null && titem != null)
        {
            // Both the panel and the item must be present; otherwise the item is dropped without a
            // tip.
            _qsUI.AddSoldItem(titem);
        }
    }

    /// <summary>
    /// 交易物品出售成功
    /// </summary>
    private void OnSellItemsSuccess()
    {
        if (_qsUI != null)
        {
            // Empties the whole sale queue after a successful sale. Backpack slot masks are left
            // to the next storage refresh.
            _qsUI.ClearQuickShop();
        }
    }



    private void OnDisableFunction(bool disable){
        // The body is passed unchanged as the extended-function flag, so true turns it on, just as
        // trade start and quick-shop refresh do.
        if (_UI != null) { _UI.SetBackpackExtendFunc(disable); }
    }

    private void OnChooseBindItemToTrade()
    {
        // The tip shows only while the backpack UI resolves.
        if (_UI != null) { TipsManager.ShowOTTip("BACKPACK_CHOOSE_BIND_ITEM"); }
    }

    private void OnChooseCantSoldItem() {
        if (_UI != null) { TipsManager.ShowOTTip("BACKPACK_CHOOSE_CANT_SOLD_ITEM"); }
    }

    /// <summary>
    /// 拿起交易操作物品
    /// </summary>
    /// <param name="goods"></param>
    private void OnPutTradeItemBack(TransactionGoods goods)
    {
        if (goods != null)
        {
            if (_tradebackUI != null)
            {
                // Removes the trade slot by goods id, the same id space that OnPutTradeNumItemBack
                // passes from miteminfo.id.
                _tradebackUI.PutTradeItemPack(goods.id);
            }

        }
    }

    /// <summary>
    /// 拿起交易操作物品
    /// </summary>
    /// <param name="item"></param>
    private void OnPutTradeNumItemBack(InvGameItem item)
    {
        if (item != null)
        {
            if (_tradebackUI!= null)
            {
                _tradebackUI.PutTradeItemPack(item.miteminfo.id);
            }
        }
    }

    /// <summary>
    /// 准备交易物品，对有数量的物品弹出交易面板
    /// </summary>
    /// <param name="item"></param>
    private void OnPrepareTradeItem(InvGameItem item)
    {
        // Acts only when NeedOpenTradeNumPanel returns true and the stack total exceeds 1000; a
        // total of 1000 does nothing, and 1001 opens the quantity panel.
        if (NeedOpenTradeNumPanel(item))
        {
            if (item.miteminfo.total > 1000) {
                if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Backpack/TradeNumPanel"))
                {
                    ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Backpack/TradeNumPanel", false, string.Empty, 0, null);
                }
                TradeNumPanel mTradenumpanel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Backpack/TradeNumPanel") as TradeNumPanel;
                if (mTradenumpanel != null)
                {
                    mTradenumpanel.UpdateTradeNumPanel(item);
                }
            }
        }
    }

    private bool NeedOpenTradeNumPanel(InvGameItem item)
    {
        return false;
    }

    

    /// <summary>
    /// Each listener added here has a matching removal in OnRemove. Both lists must change
    /// together, or a removed mediator keeps receiving callbacks. Protocol message 15553 is routed
    /// to UseLuckOil.
    /// </summary>
    public override void OnRegister()
    {
        //道具数量更改
        PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<ItemManager>.instance, "COMMON_STORAGE_UPDATE", OnBackpackUpdate);
        PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<ItemManager>.instance, "BACKPACK_STORAGE_VIEW_RESET", _OnStorageViewReset);
        PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "TRADE_START", _OnTradeStart);
        PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "TRADE_END", _OnTradeEnd);
        PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<PlayerManager>.instance, "UPDATE_PLAYER_INFO", _OnPlayerInfoUpdate);
        PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<ItemManager>.instance, "BACKPACK_GET_BETTER_EQUIP", _OnGetBetterEquip);
        PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<ItemManager>.instance, "BACKPACK_GET_BUFF_ITEM", _OnGetBuffItem);
        PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<ItemManager>.instance, "BACKPACK_REQUIRE_ITEM", _OnRequireItem);
        PrireLin.Managers.ProtocolManager.AddListener(15553, UseLuckOil);
    }


    private void UseLuckOil(params object[] args)
    {
        // Only a first argument of 0 is handled, with args[1] read as GoodsUseLuckyOilResp.
        // Comparing the old and new lucky values picks one of three tips, each showing the new
        // value.
        if ((int)args[0] == 0)
        {
            GoodsUseLuckyOilResp resp = args[1] as GoodsUseLuckyOilResp;
            if (resp.old_lucky_value < resp.new_lucky_value)
            {
                TipsManager.ShowTip("恭喜你!武器获得祝福，武器的幸运值[00ff00]+" + resp.new_lucky_value + "[-]");
            }
            else if (resp.old_lucky_value > resp.new_lucky_value)
            {
                TipsManager.ShowTip("很遗憾，武器祝福失败，武器的幸运值[ff0000]+" + resp.new_lucky_value + "[-]");
            }
            else
            {
                TipsManager.ShowTip("武器祝福失败，武器幸运值没有变化，武器的幸运值[00ff00]+" + resp.new_lucky_value + "[-]");
            }
            // Applies only when OnClickbtnUse remembered a popup. A count of 1 closes the tips.
            // Any other count is written back reduced by one as a short, and the popup is redrawn;
            // for example, a count of 5 shows 4.
            if (goTips != null && oilItem != null)
            {
                if (ManagerTemplate<ItemManager>.instance.SpecifyOneItemCount(oilItem) == 1)
                {
                    ManagerTemplate<UIManager>.instance.CloseTips();
                }
                else
                {
                    oilItem.miteminfo.total = (short)(ManagerTemplate<ItemManager>.instance.SpecifyOneItemCount(oilItem) - 1);
                    oilItem.total = oilItem.miteminfo.total;
                    UnityEngine.Debug.Log("total=" + oilItem.total);
                    goTips.ShowTips(oilItem);
                }
            }


        }
    }

    public override void OnRemove()
    {
        PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<ItemManager>.instance, "COMMON_STORAGE_UPDATE", OnBackpackUpdate);
        PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<ItemManager>.instance, "BACKPACK_STORAGE_VIEW_RESET", _OnStorageViewReset);
        PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "TRADE_START", _OnTradeStart);
        PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "TRADE_END", _OnTradeEnd);
        PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<PlayerManager>.instance, "UPDATE_PLAYER_INFO", _OnPlayerInfoUpdate);
        PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<ItemManager>.instance, "BACKPACK_GET_BETTER_EQUIP", _OnGetBetterEquip);
        PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<ItemManager>.instance, "BACKPACK_GET_BUFF_ITEM", _OnGetBuffItem);
        PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<ItemManager>.instance, "BACKPACK_REQUIRE_ITEM", _OnRequireItem);
        PrireLin.Managers.ProtocolManager.RemoveListener(15553, UseLuckOil);
    }



    private void _OnPlayerInfoUpdate(params object[] args)
    {
        // Redraws the money display from PlayerManager.me on every player info update, but only
        // while the backpack UI resolves.
        if(_UI != null)
        {
            _UI.UpdateMoneyInfo(PlayerManager.me);
        }
    }
    
    private void _OnStorageViewReset(params object[] args)
    {
        if (_UI != null)
        {
            // Rebuilds the page in slot order, then writes the usage label with the [808080]
            // colour tag; use_cell 20 and max_cell 60 give "[808080]20/60".
            List<InvGameItem> sorteditems = ManagerTemplate<ItemManager>.instance.BackpackList;
            sorteditems.Sort(new ItemManager.SortItemByLoc());
            _UI.bStorage.UpdateStoragePage(sorteditems);
            _UI.txtStorageUsage.text = "[808080]" + ItemManager.backpackInfo.use_cell + "/" + ItemManager.backpackInfo.max_cell;
        }
    }

    private void OnBackpackUpdate(params object[] args)
    {
        if (_UI != null)
        {
            // Same rebuild and usage label as _OnStorageViewReset, triggered by
            // COMMON_STORAGE_UPDATE.
            List<InvGameItem> sorteditems = ManagerTemplate<ItemManager>.instance.BackpackList;
            sorteditems.Sort(new ItemManager.SortItemByLoc());
            _UI.bStorage.UpdateStoragePage(sorteditems);
            _UI.txtStorageUsage.text = "[808080]" + ItemManager.backpackInfo.use_cell + "/" + ItemManager.backpackInfo.max_cell;
        }
        //修订当存在快速商店时刷新图标
        if (_qsUI != null) {
            _qsUI.Itemlist.ForEach(e =>
            {
                MarkChooseSlot(e);
            });
        }
    }

    private void _OnTradeStart(params object[] args)
    {
        if (_UI != null)
        {
            // Trade uses the same extended-function flag as the quick shop, and clears it again in
            // _OnTradeEnd.
            _UI.SetBackpackExtendFunc(true);
            inTrade = true;
        }
    }

    private void _OnTradeEnd(params object[] args)
    {
        if (_UI != null)
        {
            _UI.SetBackpackExtendFunc(false);
            inTrade = false;

            // After a trade, the grid is rebuilt in slot order so traded-away items leave their
            // slots.
            List<InvGameItem> sorteditems = ManagerTemplate<ItemManager>.instance.BackpackList;
            sorteditems.Sort(new ItemManager.SortItemByLoc());
            _UI.bStorage.UpdateStoragePage(sorteditems);
        }
    }

    private void _OnRequireItem(params object[] args)
    {
        Debug.LogError("_OnRequireItem");
        // Opens the panel if needed, then fetches it. args[0] is parsed through its text, so any
        // value whose ToString is an integer is accepted.
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Backpack/GetItemPanel"))
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Backpack/GetItemPanel", false, string.Empty, 0, null);
        }
        GetItemPanel getItemUI = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Backpack/GetItemPanel") as GetItemPanel;
        
        Debug.LogError("getItemUI :  "+ getItemUI);

        getItemUI.UpdateGetItemInfo(int.Parse(args[0].ToString()));
    }

    private void _OnGetBetterEquip(params object[] args)
    {
        InvGameItem item = args[0] as InvGameItem;
        // Only items CanUse accepts are remembered in nBetterEqClick. If the panel is already
        // shown, only that field changes; otherwise the panel opens at layer 50.
        if(ManagerTemplate<ItemManager>.instance.CanUse(item.itemcfg))
        {
            ManagerTemplate<ItemManager>.instance.nBetterEqClick = item;
            if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Backpack/BetterEquipPanel"))
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Backpack/BetterEquipPanel", false, string.Empty, 0, null, 50);
            }
        }
    }

    private void _OnGetBuffItem(params object[] args)
    {
        InvGameItem item = args[0] as InvGameItem;
        // Only usable items are shown. The panel is opened if needed, then fetched and updated
        // with this item, so a newer item replaces the one already displayed.
        if (ManagerTemplate<ItemManager>.instance.CanUse(item.itemcfg))
        {
            if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Backpack/UseItemPanel"))
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Backpack/UseItemPanel", false, string.Empty, 0, null);
            }
            UseItemPanel mUI = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Backpack/UseItemPanel") as UseItemPanel;
            mUI.UpdateUseItemInfo(item);
        }
    }
}
