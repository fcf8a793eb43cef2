/*
 * On start, registers the gift proxy, mediator and command with the facade. On dispose, removes
 * the same three by name.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers.Helper;

public class GiftModule : BaseModule {

	public GiftModule () : base (null) {}

	protected override void _Start () {
		facade.RegisterProxy  (new GiftProxy ());
		facade.RegisterMediator  (new GiftMediator (_data));
		facade.RegisterCommand  (GiftCommand.NAME, typeof (GiftCommand));
	}

	protected override void _Dispose () {
		facade.RemoveProxy (GiftProxy.NAME);
		facade.RemoveMediator (GiftMediator.NAME);
		facade.RemoveCommand (GiftCommand.NAME);
	}

}
