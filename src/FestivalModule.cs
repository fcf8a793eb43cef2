/*
 * Registers and later removes the PureMVC pieces for three features: festival, exchange activity
 * and online gift. Each feature gets a proxy, a mediator built with the module's _data, and a
 * command class mapped to its NAME. _Start and _Dispose mirror each other and remove by the same
 * NAME constants used at registration. Adding or renaming a feature therefore means editing both
 * methods.
 */
using PrireLin.Managers.Helper;

public class FestivalModule : BaseModule
{
    public FestivalModule()
        : base(null)
    {

    }
    protected override void _Start()
    {
        facade.RegisterProxy(new FestivalProxy());
        facade.RegisterMediator(new FestivalMediator(this._data));
        // Registered by type, so the facade builds a new FestivalCommand for each notification
        // sent under this name.
        facade.RegisterCommand(FestivalCommand.NAME, typeof(FestivalCommand));

        facade.RegisterProxy(new ExchangeActProxy());
        facade.RegisterMediator(new ExchangeActMediator(this._data));
        facade.RegisterCommand(ExchangeActCommand.NAME, typeof(ExchangeActCommand));

        facade.RegisterProxy(new OnlineGiftProxy());
        facade.RegisterMediator(new OnlintGiftMediator(this._data));
        facade.RegisterCommand(OnlineGiftCommand.NAME, typeof(OnlineGiftCommand));
    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(FestivalProxy.NAME);
        facade.RemoveMediator(FestivalMediator.NAME);
        facade.RemoveCommand(FestivalCommand.NAME);

        facade.RemoveProxy(ExchangeActProxy.NAME);
        facade.RemoveMediator(ExchangeActMediator.NAME);
        facade.RemoveCommand(ExchangeActCommand.NAME); 

        facade.RemoveProxy(OnlineGiftProxy.NAME);
        facade.RemoveMediator(OnlintGiftMediator.NAME);
        facade.RemoveCommand(OnlineGiftCommand.NAME); 

    }
}
