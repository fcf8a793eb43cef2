/*
 * Registers GemProxy, GemMediator and GemCommand with the facade in _Start and removes the same
 * three by name in _Dispose. The module's _data is passed to the mediator constructor.
 */
using PrireLin.Managers.Helper;


public class GemModule : BaseModule
{
    public GemModule()
        : base(null)
	{}


    protected override void _Start()
    {
        facade.RegisterProxy(new GemProxy());
        facade.RegisterMediator(new GemMediator(_data));

        facade.RegisterCommand(GemCommand.NAME, typeof(GemCommand));
        
    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(GemProxy.NAME);
        facade.RemoveMediator(GemMediator.NAME);
        facade.RemoveCommand(GemCommand.NAME);
    }
}
