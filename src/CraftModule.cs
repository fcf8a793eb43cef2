/*
 * Wires the craft feature into the PureMVC facade: _Start registers CraftProxy, a CraftMediator
 * built from the module's _data, and CraftCommand, and _Dispose removes all three by their NAME
 * keys.
 */
using PrireLin.Managers.Helper;
using PureMVC.Interfaces;

public class CraftModule : BaseModule
{
    public CraftModule():base(null){}
    #region override private functions
    protected override void _Start()
    {
        facade.RegisterProxy(new CraftProxy());
        facade.RegisterMediator(new CraftMediator(_data));
        facade.RegisterCommand(CraftCommand.NAME, typeof(CraftCommand));
    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(CraftProxy.NAME);
        facade.RemoveMediator(CraftMediator.NAME);
        facade.RemoveCommand(CraftCommand.NAME);
    }
    #endregion
}
