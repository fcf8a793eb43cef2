/*
 * Registers the map navigation proxy, mediator and command with the facade on start, and removes
 * all three by name on dispose.
 */
using PrireLin.Managers.Helper;
using UnityEngine;


public class MapNavigateModule : BaseModule
{
    public MapNavigateModule()
        : base(null)
    {
    }

    protected override void _Start()
    {
        facade.RegisterProxy(new MapNavigateProxy());
        facade.RegisterMediator(new MapNavigateMediator(_data));

        // Maps the command's NAME to its type, so a notification with that name runs
        // MapNavigateCommand.
        facade.RegisterCommand(MapNavigateCommand.NAME, typeof(MapNavigateCommand));
    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(MapNavigateProxy.NAME);
        facade.RemoveMediator(MapNavigateMediator.NAME);
        facade.RemoveCommand(MapNavigateCommand.NAME);
    }
}
