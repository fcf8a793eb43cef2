/*
 * Registers the reconnect proxy, mediator and command with the shared facade on start and removes
 * them by the same names on dispose. The base constructor receives the AccountLogin scene name as
 * a string.
 */
using PrireLin.Managers.Helper;

public class ReConnectModule : BaseModule
{
    public ReConnectModule()
        : base(((SceneConfig.SceneName.AccountLogin).ToString())) 
    { }

    protected override void _Start()
    {
        facade.RegisterProxy(new ReConnectProxy());
        facade.RegisterMediator(new ReConnectMediator(_data));
        facade.RegisterCommand(ReConnectCommand.NAME, typeof(ReConnectCommand));
    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(ReConnectProxy.NAME);
        facade.RemoveMediator(ReConnectMediator.NAME);
        facade.RemoveCommand(ReConnectCommand.NAME);
    }
}
