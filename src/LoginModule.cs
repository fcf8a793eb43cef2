using PrireLin.Managers.Helper;

/// <summary>
/// Module of the Login scene: the account's roles, character creation and entering the game.
/// Its data is the game server's answer with the role list (AccountLoginResp or ChangeRoleResp).
/// </summary>
public class LoginModule : BaseModule
{
    public LoginModule()
        : base(SceneConfig.SceneName.Login.ToString())
    {
    }

    protected override void _Start()
    {
        facade.RegisterMediator(new LoginMediator(_data));
    }

    protected override void _Dispose()
    {
        facade.RemoveMediator(LoginMediator.NAME);
    }
}
