/*
 * Warehouse window. Each time it is enabled, it rebuilds the storage grid to the current warehouse
 * size, fills it and shows used over max cells. The close and re-sort buttons send facade
 * notifications, and close is delayed 0.1 s through Invoke. Disabling the panel sends
 * BACKPACK_DISABLE_FUNCTION with false.
 */
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class WarehousePanel : UIViewBase
{
    public UIItemStorage storage;
    public UIButton btnClose;
    public UILabel txtUsage;

    public UIButton btnReSort;


    private void Start()
    {
        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;

		Pool.GetComponent<UIEventListener>(btnReSort).onClick = OnClickbtnReSort;
    }

    void OnClickbtnClose(GameObject go)
    {
        Invoke("_close", 0.1f);
    }
	
	void OnClickbtnReSort (GameObject go)
	{
		// The sort request goes to WarehouseCommand with type WAREHOUSE_RESTORT.
		Facade.Instance.SendNotification (WarehouseCommand.NAME, new GoodsSortReq(){location = 5},"WAREHOUSE_RESTORT");
	}

    void _close()
    {
        Facade.Instance.SendNotification("WAREHOUSE_SHOW_PANEL");

    }

    void OnEnable()
    {
        //Panel在加载后无法知道仓库的尺寸，故置于OnEnable里面
        var storageSize= ManagerTemplate<ItemManager>.instance.warehouseStorageSize;
        // Build runs before Fill, so the grid has warehouseStorageSize slots before items are
        // placed.
        storage.Build(storageSize);
        storage.isNeedPress3 = true;
        storage.Fill(ManagerTemplate<ItemManager>.instance.WarehouseList);
        UpdateUsage(ItemManager.warehouseInfo);
    }
	void OnDisable ()
	{
		Facade.Instance .SendNotification ("BACKPACK_DISABLE_FUNCTION",false);
	}
    public void UpdateUsage(GoodsPlayerGoodsResp info)
    {
        // For example, 12 used of 60 cells shows "12/60".
        txtUsage.text = info.use_cell + "/" + info.max_cell;
    }
}
