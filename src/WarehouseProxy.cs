/*
 * Forwards warehouse actions to the server: each method passes the notification body unchanged to
 * ProtocolManager under a fixed message id.
 */
using UnityEngine;
using PureMVC.Patterns;
using PrireLin.Managers;

public class WarehouseProxy : Proxy
{
    public static new string NAME = "WarehouseProxy";

    public WarehouseProxy() : base(NAME)
    {
    }

    public void MoveToBackpack(object body)
    {
        ProtocolManager.instance.SendMessage(15152, body);
    }
    public void ReSort(object body)
    {
        ProtocolManager.instance.SendMessage(15532, body);
    }

      public override void OnRegister()
    {
    }
}
