/*
 * Registers the social proxy, mediator and command with the facade on start and removes the same
 * three by name on dispose.
 */
using PrireLin.Managers.Helper;

    public class Social_NewModule : BaseModule
    {
        public Social_NewModule() : base(null)
        {

        }

        protected override void _Start()
        {
            facade.RegisterProxy(new Social_NewProxy());
            // _data is passed through, though the mediator constructor does not keep it.
            facade.RegisterMediator(new Social_NewMediator(_data));
			facade.RegisterCommand(Social_NewCommand.NAME, typeof(Social_NewCommand));
        }

        protected override void _Dispose()
        {
            facade.RemoveProxy(Social_NewProxy.NAME);
            facade.RemoveMediator(Social_NewMediator.NAME);
			facade.RemoveCommand(Social_NewCommand.NAME);
        }
}
