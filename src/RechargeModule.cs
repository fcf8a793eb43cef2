/*
 * Registers the recharge proxy, mediator and command with the facade on start and removes them by
 * the same names on dispose; its base receives null.
 */
using PrireLin.Managers.Helper;

public class RechargeModule : BaseModule
{
    public RechargeModule()
        : base(null) 
    { }

    protected override void _Start()
    {
        facade.RegisterProxy(new RechargeProxy());
        facade.RegisterMediator(new RechargeMediator(_data));
        facade.RegisterCommand(RechargeCommand.NAME, typeof(RechargeCommand));
    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(RechargeProxy.NAME);
        facade.RemoveMediator(RechargeMediator.NAME);
        facade.RemoveCommand(RechargeCommand.NAME);
    }
}
