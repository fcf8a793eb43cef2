/*
 * Connects the auction feature to the facade. Start registers the proxy, mediator and command, and
 * dispose removes them by the same names. Registering the proxy runs its OnRegister, which adds
 * its listeners.
 */
using PrireLin.Managers.Helper;

public class AuctionModule : BaseModule
{

    public AuctionModule()
        : base(null)
    { }

    protected override void _Start()
    {
        facade.RegisterProxy(new AuctionProxy());
        facade.RegisterMediator(new AuctionMediator(_data));
        facade.RegisterCommand(AuctionCommand.NAME, typeof(AuctionCommand));
    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(AuctionProxy.NAME);
        facade.RemoveMediator(AuctionMediator.NAME);
        facade.RemoveCommand(AuctionCommand.NAME);
    }

}
