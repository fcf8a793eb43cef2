/*
 * Registers the trade proxy, mediator and command with the facade on start and removes all three
 * by their NAME keys on dispose.
 */
using PrireLin.Managers.Helper;
using PrireLin.Interface;
using PureMVC.Commands;

using com.game;
using com.game.manager;

public class TradeModule : BaseModule
{
    public TradeModule() : base(null)
    {

    }

    protected override void _Start()
    {
        facade.RegisterProxy(new TradeProxy());
        // The mediator gets the module's _data, which its constructor receives.
        facade.RegisterMediator(new TradeMediator(_data));
        facade.RegisterCommand(TradeCommand.NAME, typeof(TradeCommand));
    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(TradeProxy.NAME);
        facade.RemoveMediator(TradeMediator.NAME);
        facade.RemoveCommand(TradeCommand.NAME);
    }
}
