/*
 * Connects warehouse notifications and item events to the warehouse UI. The warehouse view lives
 * in one of two host panels, the standalone warehouse panel or a tab of the role panel, and
 * showing the warehouse toggles whichever applies. Storage refreshes arrive both as a PureMVC
 * notification and as an ItemManager event; both rebuild the grid from ItemManager's warehouse
 * data and open the backpack panel beside it when neither backpack host is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PrireLin.Managers;
using PrireLin.UI;
using PrireLin.Managers.Helper;

public class WarehouseMediator : Mediator
{
    public static new string NAME = "WarehouseMediator";

    WarehouseScene _scene;

    public WarehouseMediator(object data) : base(NAME)
    {
  
    }

    /// <summary>
    /// Looked up afresh on every access, preferring the standalone panel; it is null when neither
    /// host panel exists, which callers use to skip their work.
    /// </summary>
    WarehousePanel _UI { get {
            WarehouseViewPanel p = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Warehourse/WareHousePanel") as WarehouseViewPanel;
            RoleComPanel p1 = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/BackPack/RoleComPanel") as RoleComPanel;
            if (p)
            {
                return p.GetComponentInChildren<WarehousePanel>();
            }
            if (p1)
            {
                return p1.GetComponentInChildren<WarehousePanel>();
            }
            return null;
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add(WarehouseNotes.WAREHOUSE_SHOW_PANEL);
        list.Add(WarehouseNotes.WAREHOUSE_REF_STORAGE);
        list.Add(WarehouseNotes.WAREHOUSE_ONENABLE);
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case WarehouseNotes.WAREHOUSE_SHOW_PANEL:
                OnShowPanel();
                break;
            case WarehouseNotes.WAREHOUSE_REF_STORAGE:
                OnRefStorage();
                break;
            case WarehouseNotes.WAREHOUSE_ONENABLE:
                OnRefOnEnable();
                break;
        }
    }

    /// <summary>
    /// With the role panel present, switches its tabs to the warehouse; otherwise opens the
    /// standalone panel if hidden and closes it if shown.
    /// </summary>
    void OnShowPanel()
    {
        RoleComPanel p = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/BackPack/RoleComPanel") as RoleComPanel;
        if (p)
        {
            p.nRoleViewClone.SetActive(false);
            p.nQuickShopClone.SetActive(false);
            p.nWareHoseClone.SetActive(true);
        }
        else if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Warehourse/WareHousePanel"))
        {

            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Warehourse/WareHousePanel", true, string.Empty, 0, null, 100);
        }
        else
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Warehourse/WareHousePanel");
        }
    }
    void OnRefOnEnable()
    {
        // Opens the backpack only when neither BackPackPanel nor RoleComPanel is showing, so a
        // shown host is not opened again.
        if(!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/BackPack/BackPackPanel")&&!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/BackPack/RoleComPanel"))
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/BackPack/BackPackPanel", true, string.Empty, 0, null, 100);
        }
    }
    void OnRefStorage()
    {
        if (_UI != null)
        {
            int newSize = ManagerTemplate<ItemManager>.instance.warehouseStorageSize;
            // Build sizes the slots to the current capacity before Fill places the items into
            // them.
            _UI.storage.Build(newSize);
            _UI.storage.isNeedPress3 = true;
            _UI.storage.Fill(ManagerTemplate<ItemManager>.instance.WarehouseList);
            _UI.UpdateUsage(ItemManager.warehouseInfo);
            if(!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/BackPack/BackPackPanel")&&!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/BackPack/RoleComPanel"))
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/BackPack/BackPackPanel", true, string.Empty, 0, null, 100);
            }
        }
    }

    /// <summary>
    /// OnRemove removes these listeners with the same sources and handlers, so the two lists must
    /// change together.
    /// </summary>
    public override void OnRegister()
    {
        EventManager.instance.AddEventListener(EventManager.instance, "BACKPACK_IS_READY", OnBackpackIsReady);
        EventManager.instance.AddEventListener(ManagerTemplate<ItemManager>.instance, WarehouseNotes.WAREHOUSE_REF_STORAGE, OnRefWarehouseStorage);
    }

    public override void OnRemove()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "BACKPACK_IS_READY", OnBackpackIsReady);
        EventManager.instance.RemoveEventListener(ManagerTemplate<ItemManager>.instance, WarehouseNotes.WAREHOUSE_REF_STORAGE, OnRefWarehouseStorage);
    }

    void OnBackpackIsReady(params object[] args)
    {
        // Sends BACKPACK_DISABLE_FUNCTION with body true only while a warehouse view exists.
        if (_UI != null)
            SendNotification("BACKPACK_DISABLE_FUNCTION", true);
    }

    void OnRefWarehouseStorage(params object[] args)
    {
        OnRefStorage();
    }
}
