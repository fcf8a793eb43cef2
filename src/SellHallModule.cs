/*
 * Registers the sell hall's proxy, mediator and command with the shared facade when the module
 * starts, and removes the same three by name when it is disposed. The proxy's protocol listener
 * and the mediator's notification handling are therefore tied to the module's lifetime.
 */
using PrireLin.Managers.Helper;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using Phoenix.Protocol.Client;

public class SellHallModule : BaseModule
{

    public SellHallModule():base(null)
    {
    }

    protected override void _Start()
    {
        SellHallModule.facade.RegisterProxy(new SellHallProxy());
        SellHallModule.facade.RegisterMediator(new SellHallMediator(_data));
        SellHallModule.facade.RegisterCommand(SellHallCommand.NAME, typeof(SellHallCommand));
    }

    protected override void _Dispose() 
    {
        SellHallModule.facade.RemoveProxy(SellHallProxy.NAME);
        SellHallModule.facade.RemoveMediator(SellHallMediator.NAME);
        SellHallModule.facade.RemoveCommand(SellHallCommand.NAME);        
    }
    
}
