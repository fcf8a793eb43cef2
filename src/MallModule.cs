/*
 * Registers the mall's proxy, mediator and command with the facade on start, and removes them by
 * the same names on dispose.
 */
using PrireLin.Managers;
using PrireLin.Managers.Helper;

public class MallModule : BaseModule 
{
    public MallModule() : base(null)
    { }

    protected override void _Start()
    {
        facade.RegisterProxy(new MallProxy());
        facade.RegisterMediator(new MallMediator(_data));
        // Registers the command type, so PureMVC creates a fresh MallCommand for each
        // notification.
        facade.RegisterCommand(MallCommand.NAME, typeof(MallCommand));
    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(MallProxy.NAME);
        facade.RemoveMediator(MallMediator.NAME);
        facade.RemoveCommand(MallCommand.NAME);
    }
}
