/*
 * Registers command, proxy and then mediator, in that order, because the mediator's constructor
 * sends NEW_VITALITY_PANEL, whose command needs the proxy. _Dispose removes all three.
 */
using PrireLin.Managers.Helper;

public class NewVitalityModule : BaseModule
{
	public NewVitalityModule() : base(null)
	{
	}

	protected override void _Start()
	{
        facade.RegisterCommand(NewVitalityCommand.NAME, typeof(NewVitalityCommand));
        facade.RegisterProxy(new NewVitalityProxy());
		facade.RegisterMediator(new NewVitalityMediator(_data));
    }

	protected override void _Dispose()
	{
		facade.RemoveProxy(NewVitalityProxy.NAME);
		facade.RemoveMediator(NewVitalityMediator.NAME);
        facade.RemoveCommand(NewVitalityCommand.NAME);

    }


}
