/*
 * Brings up the dungeon feature by registering its proxy, mediator and command. Dispose removes
 * each of them by the same NAME, so those names must stay in step.
 */
using PrireLin.Managers.Helper;

public class DungeonsModule : BaseModule
{
    public DungeonsModule() : base(null)
    {
    }

    /// <summary>
    /// The proxy is registered first, since DungeonsCommand fetches it on every execution.
    /// </summary>
    protected override void _Start()
    {
        facade.RegisterProxy(new DungeonsProxy());
        facade.RegisterMediator(new DungeonsMediator(_data));
        facade.RegisterCommand(DungeonsCommand.NAME, typeof(DungeonsCommand));
    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(DungeonsProxy.NAME);
        facade.RemoveMediator(DungeonsMediator.NAME);
        facade.RemoveCommand(DungeonsCommand.NAME);
    }
}
