/*
 * Meridian module lifecycle: _Start registers the proxy, mediator and command with the facade, and
 * _Dispose removes each of them by the same name.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers.Helper;

public class MeridiansModule : BaseModule{

	public MeridiansModule():base(null){

	}

    protected override void _Start()
    {
        facade.RegisterProxy(new MeridiansProxy());
		facade.RegisterMediator(new MeridiansMediator(_data));
		facade.RegisterCommand(MeridiansCommand.NAME, typeof(MeridiansCommand));
    }

    protected override void _Dispose()
    {
		facade.RemoveProxy(MeridiansProxy.NAME);
		facade.RemoveMediator(MeridiansMediator.NAME);
		facade.RemoveCommand(MeridiansCommand.NAME);
    }
}
