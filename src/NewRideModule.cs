/*
 * Wires up the ride module and the mount-equip module. On start it registers each module's
 * command, proxy and mediator, and on dispose it removes them by the same names. Both mediators
 * receive the module's _data.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using PrireLin.Managers.Helper;


/// <summary>
/// 界面模块
/// </summary>
public class NewRideModule : BaseModule
{

    public NewRideModule() : base(null)
    {
 
    }
    
    protected override void _Start()
    {
        // The proxy is registered before the mediator, whose OnRegister attaches the event
        // listeners.
        facade.RegisterCommand(NewRideCommand.NAME, typeof(NewRideCommand));
        facade.RegisterProxy(new NewRideProxy());
        facade.RegisterMediator(new NewRideMediator(_data));

        facade.RegisterCommand(NewMountEquipCommand.NAME, typeof(NewMountEquipCommand));
        facade.RegisterProxy(new NewMountEquipProxy());
        facade.RegisterMediator(new NewMountEquipMediator(_data));
    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(NewRideProxy.NAME);
        facade.RemoveMediator(NewRideMediator.NAME);
        facade.RemoveCommand(NewRideCommand.NAME);

        facade.RemoveProxy(NewMountEquipProxy.NAME);
        facade.RemoveMediator(NewMountEquipMediator.NAME);
        facade.RemoveCommand(NewMountEquipCommand.NAME);

    }
}
