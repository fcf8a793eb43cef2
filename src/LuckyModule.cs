/*
 * Wires the lucky feature into the PureMVC facade. _Start registers the proxy, the mediator and
 * the command, and _Dispose removes all three by their names.
 */
using PrireLin.Managers.Helper;

public class LuckyModule : BaseModule
{
    public LuckyModule() : base(null)
    {
    }

    protected override void _Start()
    {
        facade.RegisterProxy(new LuckyProxy());
        facade.RegisterMediator(new LuckyMediator(_data));
        facade.RegisterCommand(LuckyCommand.NAME, typeof(LuckyCommand));
    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(LuckyProxy.NAME);
        facade.RemoveMediator(LuckyMediator.NAME);
        facade.RemoveCommand(LuckyCommand.NAME);
    }
}
