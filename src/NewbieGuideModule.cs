/*
 * _Start registers the newbie guide proxy, mediator and command with the facade; _Dispose removes
 * the same three by their NAME constants.
 */
using PrireLin.Managers.Helper;

public class NewbieGuideModule : BaseModule
{
	public NewbieGuideModule() : base(null)
	{
	}

	protected override void _Start()
	{
		facade.RegisterProxy(new NewbieGuideProxy());
		facade.RegisterMediator(new NewbieGuideMediator(_data));
		facade.RegisterCommand(NewbieGuideCommand.NAME, typeof(NewbieGuideCommand));
    }

	protected override void _Dispose()
	{
		facade.RemoveProxy(NewbieGuideProxy.NAME);
		facade.RemoveMediator(NewbieGuideMediator.NAME);
		facade.RemoveCommand(NewbieGuideCommand.NAME);
	}
}
