/*
 * Starts and stops the party feature: _Start registers the proxy, mediator and command with the
 * facade, and _Dispose removes the same three by name.
 */
using PrireLin.Managers.Helper;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class PartyModule : BaseModule
{
    public PartyModule () : base(null){
    }

    protected override void _Start()
    {
        facade.RegisterProxy(new PartyProxy());
        facade.RegisterMediator((new PartyMediator(_data)));
        facade.RegisterCommand(PartyCommand.NAME, typeof(PartyCommand));
    }
    protected override void _Dispose()
    {
        facade.RemoveProxy(PartyProxy.NAME);
        facade.RemoveMediator(PartyMediator.NAME);
        facade.RemoveCommand(PartyCommand.NAME);
    }
}
