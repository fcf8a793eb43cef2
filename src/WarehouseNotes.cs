/*
 * Warehouse notification names; each value equals its constant's name, and WAREHOUSE_REF_STORAGE
 * is also used as an ItemManager event name.
 */
using UnityEngine;

public class WarehouseNotes
{
    public const string WAREHOUSE_SHOW_PANEL = "WAREHOUSE_SHOW_PANEL";
    public const string WAREHOUSE_REF_STORAGE = "WAREHOUSE_REF_STORAGE";
    public const string WAREHOUSE_MOVE_TO_BACKPACK = "WAREHOUSE_MOVE_TO_BACKPACK";
    public const string WAREHOUSE_RESTORT = "WAREHOUSE_RESTORT";
    public const string WAREHOUSE_ONENABLE = "WAREHOUSE_ONENABLE";
}
