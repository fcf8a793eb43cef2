/*
 * Drives the backpack window. Each time it is enabled it refreshes money, rebuilds the storage
 * grid and the used/max cell label, resets the trade-mode buttons, and then raises
 * BACKPACK_IS_READY. When the storage finishes building, the sorted backpack list fills the page,
 * and placeholder slots are wired into the buy-cell flow. Buying a cell takes two steps that share
 * state: OnClickbtnAddCellPlace stores a price and currency in Buginfo and Bugtype, and
 * OnClickbtnBuyCell later re-checks that stored price before sending the request. The other
 * buttons route to sort, quick shop, VIP storage, recharge and close through the UI manager or
 * PureMVC notifications.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PrireLin.Managers;
using Config;
using NetProtocol;
using PureMVC.Patterns;

public class BackPackPanel : UIViewBase
{
    public UIButton btnClose;
    public UIButton btnCloseQuickShop;
    public UIButton btnQuickShop;
    public UIButton btnExitQShop;
    public UIButton btnSort;
    public UIButton btnVipStorage;
    public UILabel txtStorageUsage;
    public MoneyInfo moneyInfo;
    public UIScrollView storagePanel;
    public FakeStorage fakestorage;

    public BackpackStorage bStorage;

    public GameObject tipsPlace;
    public PageController nPageController;

    //add cell place

    public UIButton btnAddCellPlace;
    public GameObject AddCellPlace;
    public GameObject BuyOper;
    public GameObject UplvOper;
    public UIButton btnCloseAddCellPlace;
    
    public UIButton btnBuyCell;
    public UIButton btnCharge;
    public UIButton btnUPVIP;
    public UILabel txtAddCellHint;

    /// <summary>
    /// Price and currency picked by the last OnClickbtnAddCellPlace call. OnClickbtnBuyCell reads
    /// them, so the dialog must have been filled before the buy button is used.
    /// </summary>
    int Buginfo;
    string Bugtype;
    /// <summary>
    /// Hooks every button click and the storage build and drag callbacks; btnAddCellPlace and
    /// btnCharge share one handler.
    /// </summary>
    protected void Start()
    {
        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickClose;
        Pool.GetComponent<UIEventListener>(btnSort).onClick = OnClickbtnSort;
        Pool.GetComponent<UIEventListener>(btnQuickShop).onClick = OnClickbtnQuickShop;
        Pool.GetComponent<UIEventListener>(btnExitQShop).onClick = OnClickbtnExitQuickShop;

        Pool.GetComponent<UIEventListener>(btnAddCellPlace).onClick = OnClickbtnCharge;
        Pool.GetComponent<UIEventListener>(btnCloseAddCellPlace).onClick = OnClickbtnCloseAddCellPlace;
        Pool.GetComponent<UIEventListener>(btnBuyCell).onClick = OnClickbtnBuyCell;
        Pool.GetComponent<UIEventListener>(btnCharge).onClick = OnClickbtnCharge;
        Pool.GetComponent<UIEventListener>(btnUPVIP).onClick = OnClickbtnUPVIP;
        Pool.GetComponent<UIEventListener>(btnVipStorage).onClick = OnClickbtnVipStorage;

        bStorage.OnBuildFinish = OnBStorageBuildFinish;
        storagePanel.onDragFinished_St = DragBackPack;
    }
    /// <summary>
    /// Bound to each fake slot in OnBStorageBuildFinish, so clicking one runs the buy-cell flow
    /// with no source object.
    /// </summary>
    void ClickAddNewMode()
    {
        OnClickbtnAddCellPlace(null);
    }
    /// <summary>
    /// Runs when a drag on the storage scroll view ends. Only a drag larger than 0.27 in either
    /// direction turns a page: m = -0.5 pages with dir true, m = 0.4 pages with dir false, and m =
    /// 0.2 does nothing. The view is then snapped back.
    /// </summary>
    void DragBackPack(float m)
    {
        if (System.Math.Abs(m) > 0.27)
        {
            bool dir;
            if (m < 0f)
            {
                dir = true;
            }
            else
            {
                dir = false;
            }
            nPageController.DelegatePage(dir);
            storagePanel.ResetPosition();
        }
    }
    void OnEnable()
    {
        UpdateGO();

        //临时性接口：解锁整理按钮
        btnSort.isEnabled = true;
    }
    /// <summary>
    /// Sorts the shared ItemManager backpack list in place by location, so every other reader of
    /// that list sees the new order, then fills the page from it.
    /// </summary>
    void OnBStorageBuildFinish(GameObject go)
    {
        List<InvGameItem> tList = ManagerTemplate<ItemManager>.instance.BackpackList;
        tList.Sort(new ItemManager.SortItemByLoc());
        bStorage.UpdateStoragePage(tList);

        foreach (FakeSlot ThisSlot in fakestorage._slotlist)
        {
            ThisSlot.ClickFakeBt = ClickAddNewMode;
        }
    }
    IEnumerator ShowRolePanel()
    {
        yield return new WaitForSeconds(0.2f);
    }

    void OnClickbtnCloseAddCellPlace(GameObject go)
    {
        AddCellPlace.SetActive(false);
    }
    
    /// <summary>
    /// Runs only while vip_cell is below 10; at 10 nothing happens. The next tier is vip_cell + 1,
    /// and the player's VIP level must exceed vip_cell. With vip_cell 3, VIP 3 gets the hint asking
    /// for level 4, while VIP 5 sees the dialog priced from tier 4's config. A VIP value of exactly
    /// 98 always gets the hint.
    /// </summary>
    void OnClickbtnAddCellPlace(GameObject go)
    {
        if (ItemManager.backpackInfo.vip_cell < 10)
        {
            int CurrentBP_VipCell = ItemManager.backpackInfo.vip_cell + 1;
            // vip不足，请提升vip获得更高权限
            if (PlayerManager.me.vip <= (int)ItemManager.backpackInfo.vip_cell || PlayerManager.me.vip == 98)
            {
                string info = OTManager.instance.GetOT("BACKPACK_BUY_CELL_HINT1", new string[] {"[ff0000]" + CurrentBP_VipCell.ToString()});
                JumpVIPPanel.Show(info, null);
            }
            else if (PlayerManager.me.vip > (int)ItemManager.backpackInfo.vip_cell && PlayerManager.me.vip != 98)
            {
                // Shows the purchase variant of the dialog and hides the upgrade variant.
                AddCellPlace.SetActive(true);
                UplvOper.SetActive(false);
                BuyOper.SetActive(true);

                Cellbuycfg tCellbuycfg = ManagerTemplate<ItemManager>.instance.GetCellbuyCfg(CurrentBP_VipCell);
                string buynum = tCellbuycfg.buyNum.ToString();

                int PreDom = 0;
                string MonType = string.Empty;

                // Bound gold is the default. Gold is used only when bound gold falls short and
                // gold covers its own price. With prices of 50 bound gold or 20 gold, a player
                // holding 30 bound and 25 gold pays 20 gold; one holding 30 bound and 10 gold
                // stays on bind_gold at 50, which is then shown in red.
                int bind_gold = tCellbuycfg.buyGold.Find(e => e.type == "bind_gold").num;
                int _gold = tCellbuycfg.buyGold.Find(e => e.type == "gold").num;
                PreDom = bind_gold;
                MonType = "bind_gold";
                if (PlayerManager.me.bind_gold < bind_gold && PlayerManager.me.gold >= _gold)
                {
                    PreDom = _gold;
                    MonType = "gold";
                }

                string sign = string.Empty;
                Buginfo = PreDom;
                Bugtype = MonType;
                // Green when affordable and red otherwise, using NGUI color tags; the currency key
                // also serves as the text id.
                if (ManagerTemplate<PlayerManager>.instance.GetPlayerMoney(MonType) >= PreDom)
                {
                    sign = OTManager.instance.GetOT(MonType, new string[] { "[00ff00]" + PreDom.ToString() });
                }
                else
                {
                    sign = OTManager.instance.GetOT(MonType, new string[] { "[ff0000]" + PreDom.ToString() });
                }

                txtAddCellHint.text = OTManager.instance.GetOT("BACKPACK_BUY_CELL_HINT2", new string[]{"[00ff00]" + buynum + "[-]", sign});
            }
        }


    }

    /// <summary>
    /// Re-checks the stored price, since money may change while the dialog is open. When short, it
    /// closes the dialog and opens the charge panel, naming this panel's prefab as the return
    /// target.
    /// </summary>
    void OnClickbtnBuyCell(GameObject go)
    {
        if(ManagerTemplate<PlayerManager>.instance.GetPlayerMoney(Bugtype) < Buginfo)
        {
            AddCellPlace.SetActive(false);
            CloseParam param = new CloseParam();
            param.name = "UI/Prefab/BackPack/BackPackPanel";
            JumpChargePanel.Show(param);
            return;
        }

        var info = new NetProtocol.GoodsBuyCellReq();
        // Asks for the tier one above the current vip_cell, cast to a byte.
        info.vip_cell = (byte)(ItemManager.backpackInfo.vip_cell + 1);

        // The dialog closes right after sending, without waiting for any reply.
        Facade.Instance.SendNotification(BackPackCommand.NAME, info, "BACKPACK_BUY_CELL");

        AddCellPlace.SetActive(false);
    }

	/// <summary>
	/// Opens the recharge panel with a close parameter naming RoleComPanel.
	/// </summary>
	void OnClickbtnCharge(GameObject go)
	{
		CloseParam param = new CloseParam();
		param.name = "UI/Prefab/BackPack/RoleComPanel";
		param.funEx = "4";
		ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Recharge/RechargePanel", true, string.Empty, 0, param, 100);
	}
    void OnClickbtnUPVIP(GameObject go)
    {
		ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Vip/VipPanel", true, string.Empty, 0, null, 100);
    }

    /// <summary>
    /// The required level comes from the VIP manager for function id 26. Players below it, or at
    /// VIP 98, get a hint naming that level instead of the warehouse.
    /// </summary>
    void OnClickbtnVipStorage(GameObject go)
    {
        int VIP_level = ManagerTemplate<VipManager>.instance.getVipLevelByFunctionId(26);
        if (PlayerManager.me.vip < VIP_level || PlayerManager.me.vip == 98)
        {
            string info = OTManager.Get("BACKPACK_VIP_STORAGE", new string[] { "[ff0000]" + VIP_level.ToString() + "[-]" });
            JumpVIPPanel.ShowVipStroge(info);
        }
        else
        {
            Facade.Instance.SendNotification("WAREHOUSE_SHOW_PANEL");
        }
    }
    /// <summary>
    /// Sets isClickReStorage on ItemManager, then sends the arrange request for location 4 through
    /// BackPackCommand. The button comes back after 10 seconds or on the next OnEnable.
    /// </summary>
    void OnClickbtnSort(GameObject go)
    {
        ManagerTemplate<ItemManager>.instance.isClickReStorage = true;
		Facade.Instance.SendNotification(BackPackCommand.NAME, new NetProtocol.GoodsSortReq() { location = 4 }, "ARRANGE_BACKPACK");

        //锁死整理按钮，防止发送请求过多，被服务器踢下线！
        btnSort.isEnabled = false;
        StartCoroutine(ReactiveSortFunction());
    }

    /// <summary>
    /// A coroutine stops when its GameObject is deactivated, which is why OnEnable also re-enables
    /// the sort button.
    /// </summary>
    IEnumerator ReactiveSortFunction()
    {
        yield return new WaitForSeconds(10);
        btnSort.isEnabled = true;
    }

    /// <summary>
    /// Inside RoleComPanel the quick shop is a clone swapped with the role view; otherwise the
    /// standalone QuickShopPanel is closed if it is showing.
    /// </summary>
    void OnClickbtnExitQuickShop(GameObject go)
    {
     
        RoleComPanel tRolePanel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/BackPack/RoleComPanel") as RoleComPanel;

        // Unity's object test is false for a missing or destroyed panel.
        if (tRolePanel)
        {
            tRolePanel.nRoleViewClone.SetActive(true);
            tRolePanel.nQuickShopClone.SetActive(false);
        }
        else if (ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/BackPack/QuickShopPanel"))
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/BackPack/QuickShopPanel");
        }

    }

    /// <summary>
    /// Within RoleComPanel the quick shop replaces both the role and warehouse views. Otherwise the
    /// standalone QuickShopPanel opens, unless the warehouse panel is up, in which case this click
    /// only closes the warehouse.
    /// </summary>
    void OnClickbtnQuickShop(GameObject go)
    {

        RoleComPanel tRolePanel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/BackPack/RoleComPanel") as RoleComPanel;

        if (tRolePanel)
        {
            tRolePanel.nRoleViewClone.SetActive(false);
            tRolePanel.nWareHoseClone.SetActive(false);
            tRolePanel.nQuickShopClone.SetActive(true);
        }
        else if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Warehourse/WareHousePanel"))
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/BackPack/QuickShopPanel", false, string.Empty, 0, null, 100);
        }
        else
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Warehourse/WareHousePanel");
        }
    }

    /// <summary>
    /// Searches only occupied slots, so the index refers to that filtered list, and unmasks the
    /// icon of the item whose id matches.
    /// </summary>
    public void PutTradeItemPack(long id)
    {
        List<BackpackSlot> tlist = bStorage.slotlist.FindAll(e => e.slotItem != null);

        int index = tlist.FindIndex(e => e.slotItem.miteminfo.id == id);

        tlist[index].iconMask.SetActive(false);
    }

    /// <summary>
    /// Trade mode disables sort, add-cell and quick shop, and swaps the quick shop button for the
    /// exit button; UpdateGO passes false on every enable to restore normal mode.
    /// </summary>
    public void SetBackpackExtendFunc(bool intrade)
    {
        btnSort.isEnabled = !intrade;
        btnAddCellPlace.isEnabled = !intrade;
        btnQuickShop.isEnabled = !intrade;

        btnExitQShop.gameObject.SetActive(intrade);
        btnQuickShop.gameObject.SetActive(!intrade);
    }
    
    /// <summary>
    /// Hides the add-cell dialog so it starts closed the next time the panel shows.
    /// </summary>
    void OnDisable()
    {

        if (AddCellPlace != null)
        {
            AddCellPlace.SetActive(false);
        }
    }

    private string CalNumString(int num)
    {
        string outstr = string.Empty;
        
        if (num < 10000)
        {
            outstr = num.ToString();
        }
        else
        {
            float tempnum = num * 0.0001f;
            outstr = System.Math.Round(tempnum, 2).ToString() + OTManager.instance.GetOT("THOUSAND");
        }

        return outstr;
    }

    public void UpdateMoneyInfo(NetProtocol.PlayerAllInfo playerdata)
    {
        moneyInfo.UpdateMoneyInfo(playerdata);
    }
    /// <summary>
    /// Ignored while the trade panel is open. Invoke calls _close by name after 0.1 seconds, so
    /// renaming _close silently stops the close.
    /// </summary>
    void OnClickClose(GameObject go)
    {
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Trade/TradePanel"))
        {
            Invoke("_close", 0.1f);
        }
    }

    /// <summary>
    /// Sends the backpack panel notification, then also closes the warehouse if it is open.
    /// </summary>
    void _close()
    {
        Facade.Instance.SendNotification("BACKPACK_SHOW_PANEL");
        if (ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Warehourse/WareHousePanel"))
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Warehourse/WareHousePanel");
        }
    }
    /// <summary>
    /// For example, use_cell 30 and max_cell 60 give a grey "30/60". The ready event is raised
    /// last, after money, storage and buttons are set.
    /// </summary>
    void UpdateGO()
    {
        UpdateMoneyInfo(PlayerManager.me);
        bStorage.Build(24);
        txtStorageUsage.text = "[808080]" + ItemManager.backpackInfo.use_cell.ToString() + "/" + ItemManager.backpackInfo.max_cell.ToString();

        //初始化功能
        SetBackpackExtendFunc(false);

		EventManager.instance.DispatchEvent(EventManager.instance, "BACKPACK_IS_READY");
    }
}
