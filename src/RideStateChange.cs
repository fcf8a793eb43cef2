/*
 * Requests mounting once, on the first tick, but only when the player is not fighting, auto attack
 * is off, the player is not already riding and auto riding is allowed; the request goes out as a
 * PureMVC notification with status 1.
 */
using UnityEngine;
using PrireLin.Managers;
using PrireLin;
using Config;
using PrireLin.Loader;
using PrireLin.Interfaces;
using NetProtocol;
using PureMVC.Patterns;

public class RideStateChange : ITickObject
{
    public RideStateChange()
    {
    }
    public void Update()
    {
        ZALMERIOBaseEngine.RemoveTickObject(this);
        if (!FightManager.instance.IsFightingState && !FightManager.ENABLE_AUTO_ATK && !MountManager.instance.isRiding() && MountManager.instance.CanAutoRiding())
        {
            MountUpDownRealReq req = new MountUpDownRealReq();
            req.status = 1;
            Facade.Instance.SendNotification(NewRideCommand.NAME, req, "NEW_MOUNT_UP_DOWN_REAL");
        }
    }
}
