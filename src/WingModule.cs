/*
 * Registers the wing proxy, mediator and command with the facade on start and removes them by
 * their NAME keys on dispose.
 */
using UnityEngine;
using PrireLin.Managers;
using PrireLin.Managers.Helper;

public class WingModule : BaseModule {

    public WingModule():base(null){}
    protected override void _Start()
    {
        facade.RegisterProxy(new WingProxy());
        facade.RegisterMediator(new WingMediator(_data));
        facade.RegisterCommand(WingCommand.NAME,typeof(WingCommand));
    }

    protected override void _Dispose()
    {        
        facade.RemoveProxy(WingProxy.NAME);
        facade.RemoveMediator(WingMediator.NAME);
        facade.RemoveCommand(WingCommand.NAME);
    }
}
