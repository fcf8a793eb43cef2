/*
 * Clicking a warehouse slot asks to move its item into the backpack. A full backpack shows tip 201
 * and stops, and an empty slot does nothing. Otherwise one item id is sent through
 * WarehouseCommand.
 */
using NetProtocol;
using PureMVC.Interfaces;
using UnityEngine;
using PureMVC.Patterns;

public class WarehouseSlot : UIStorageSlot
{

    protected override void OnClickbtnCusSlot(GameObject go)
    {
        if(ManagerTemplate<ItemManager>.instance.isBackpackFull())
        {
            TipsManager.ShowTip(201);
            return;
        }

        var invGameItem = observedItem;

        if(invGameItem != null)
        {
            GoodsMoveStoreToBagReq goodsMoveStoreToBagReq = new GoodsMoveStoreToBagReq();
            goodsMoveStoreToBagReq.ids = new long[] { invGameItem.miteminfo.id };
            Facade.Instance.SendNotification(WarehouseCommand.NAME, goodsMoveStoreToBagReq, "WAREHOUSE_MOVE_TO_BACKPACK");
        }
    }
}
