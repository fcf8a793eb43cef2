/*
 * Registers the warehouse proxy, mediator and command on start and removes the same three by their
 * names on dispose.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using NetProtocol;
using PrireLin.Managers.Helper;

public class WarehouseModule : BaseModule
{
    public WarehouseModule() : base(null) { }

    protected override void _Start()
    {
        facade.RegisterProxy(new WarehouseProxy());
        facade.RegisterMediator(new WarehouseMediator(_data));
        facade.RegisterCommand(WarehouseCommand.NAME, typeof(WarehouseCommand));
    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(WarehouseProxy.NAME);
        facade.RemoveMediator(WarehouseMediator.NAME);
        facade.RemoveCommand(WarehouseCommand.NAME);
    }
}
