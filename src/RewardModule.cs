/*
 * Registers the reward proxy, mediator and command with the facade on start and removes them by
 * the same names on dispose; its base receives null.
 */
using PrireLin.Managers.Helper;

public class RewardModule : BaseModule
{
    public RewardModule()
        : base(null) 
    { }

    protected override void _Start()
    {
        facade.RegisterProxy(new RewardProxy());
        facade.RegisterMediator(new RewardMediator(_data));
        facade.RegisterCommand(RewardCommand.NAME, typeof(RewardCommand));
    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(RewardProxy.NAME);
        facade.RemoveMediator(RewardMediator.NAME);
        facade.RemoveCommand(RewardCommand.NAME);
    }
}
