/*
 * Wires the activity feature into the PureMVC facade: _Start registers its proxy, mediator and
 * command, and _Dispose removes the same three by their names, so the two lists must change
 * together.
 */
using PrireLin.Managers.Helper;
using PureMVC.Interfaces;
using UnityEngine;
using Object = UnityEngine.Object;
using PrireLin.Managers;
using PrireLin.Utilities;

public class ActivityModule : BaseModule
{
    public ActivityModule() : base(null)
    {
    }

    protected override void _Start()
    {
        facade.RegisterProxy(new ActivityProxy());
        facade.RegisterMediator(new ActivityMediator(_data));
        facade.RegisterCommand(ActivityCommand.NAME, typeof (ActivityCommand));
    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(ActivityProxy.NAME);
        facade.RemoveMediator(ActivityMediator.NAME);
        facade.RemoveCommand(ActivityCommand.NAME);
    }
}
