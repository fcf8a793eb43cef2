/*
 * Module lifecycle hooks: _Start registers the billboard proxy, mediator and command with the
 * facade, and _Dispose removes all three by the same static names, so those names must match.
 */
using UnityEngine;
using PrireLin.Managers;
using PureMVC.Patterns;
using PrireLin.Managers.Helper;

public class BillboardModule : BaseModule
{
   
    public BillboardModule()
        : base(null)
    { 
        
    }

    override protected void _Start()
    {
        facade.RegisterProxy(new BillboardProxy());
        facade.RegisterMediator(new BillboardMediator(_data));
        facade.RegisterCommand(BillboardCommand.NAME, typeof(BillboardCommand));
    }

    override protected void _Dispose()
    {
        facade.RemoveProxy(BillboardProxy.NAME);
        facade.RemoveMediator(BillboardMediator.NAME);
        facade.RemoveCommand(BillboardCommand.NAME);
    }
}
