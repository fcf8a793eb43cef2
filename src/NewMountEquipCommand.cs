/*
 * Routes notifications sent under NAME to NewMountEquipProxy by their type. Taking off an equip
 * passes the body through, while the power and soul requests call their proxy methods with no
 * arguments. Unknown types do nothing.
 */
using PrireLin.Utils;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
/// <summary>
/// 新装备界面
/// </summary>
public class NewMountEquipCommand : SimpleCommand
{
    public static string NAME = "NewMountEquipCommand";
    public override void Execute(INotification notification)
    {
        NewMountEquipProxy proxy = Facade.RetrieveProxy(NewMountEquipProxy.NAME) as NewMountEquipProxy;
        switch (notification.Type)
        {
            case "TAKE_OFF_MOUNT_EQUIP":
                proxy.PutEquipOff(notification.Body);
                break;
            case "MOUNT_EQUIP_POWER_REQ":
                proxy.EquipPowerReq();
                break;
            case "MOUNT_SOUL_REQ":
                proxy.MountSoulReq();
                break;
        }
    }
}
