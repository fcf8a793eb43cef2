/*
 * Dispatches rare weapon notifications to RareWeaponProxy by notification Type. Info and
 * refresh-info requests need no body. Practice, activate, refresh and keep requests cast Body to
 * their protocol request type. A Type that matches none of the six strings does nothing.
 */
using UnityEngine;
using System;

using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;

public class RareWeaponCommand : SimpleCommand
{
    /// <summary>
    /// Holds the type's full name; new hides an inherited NAME.
    /// </summary>
    public new static string NAME = typeof(RareWeaponCommand).ToString();

    public override void Execute(INotification notification)
    {
        var PX = Facade.RetrieveProxy(RareWeaponProxy.NAME) as RareWeaponProxy;

        //基础属性面板信息
        if (notification.Type == "RARE_WEAPON_INFO_REQ")
        {
            PX.RareWeaponInfoReQ();
        }
            //神兵进阶
        else if (notification.Type == "RARE_WEAPON_PRATICE_REQ")
        {
            // Body must be the matching request type, or the cast throws InvalidCastException.
            PX.RareWeaponPracticeReQ((NetProtocol.GodWeaponUpReq)notification.Body);
        }
            // 神兵激活
        else if (notification.Type == "RARE_WEAPON_ACTIVE_REQ")
        {
            PX.RareWeaponActiveReQ((NetProtocol.GodWeaponActReq)notification.Body);
        }
            // 神兵属性刷新界面请求 
        else if (notification.Type == "RARE_WEAPON_REFRESH_INFO_REQ")
        {
            PX.RareWeaponRefreshInfoReQ();
        }
            //神兵属性随机刷新请求
        else if (notification.Type == "RARE_WEAPON_REFRESH_REQ")
        {
            PX.RareWeaponRefreshReQ((NetProtocol.GodWeaponPracReq)notification.Body);
        }
            //神兵属性保存请求（是否替换）
        else if (notification.Type == "RARE_WEAPON_REFRESH_KEEP_REQ")
        {
            PX.RareWeaponKeepReQ((NetProtocol.GodWeaponSaveReq)notification.Body);
        }
    }
}
