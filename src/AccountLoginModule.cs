/*
 * Ties the account-login PureMVC pieces to the AccountLogin scene: _Start registers the command,
 * proxy and mediator with the facade, and _Dispose removes all three by their NAME keys.
 */
using PrireLin.Managers.Helper;

public class AccountLoginModule : BaseModule
{
    public AccountLoginModule()
        : base(SceneConfig.SceneName.AccountLogin.ToString())
    {

    }

    protected override void _Start()
    {
        facade.RegisterCommand(AccountLoginCommand.NAME, typeof(AccountLoginCommand));
        facade.RegisterProxy(new AccountLoginProxy());
        facade.RegisterMediator(new AccountLoginMediator());
    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(AccountLoginProxy.NAME);
        facade.RemoveMediator(AccountLoginMediator.NAME);
        facade.RemoveCommand(AccountLoginCommand.NAME);
    }
}
