/*
 * Wires the instant message feature into the facade. _Start registers the proxy, the mediator and
 * the command under InstantMessageCommand.NAME, and _Dispose removes all three by the same names.
 */
using PrireLin.Managers.Helper;

public class InstantMessageModule : BaseModule
{
    public InstantMessageModule() : base(null)
    { 
    }

    protected override void _Start()
    {
        facade.RegisterProxy(new InstantMessageProxy());
        facade.RegisterMediator(new InstantMessageMediator(_data));

        facade.RegisterCommand(InstantMessageCommand.NAME, typeof(InstantMessageCommand));
    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(InstantMessageProxy.NAME);
        facade.RemoveMediator(InstantMessageMediator.NAME);
        facade.RemoveCommand(InstantMessageCommand.NAME);
    }
}
