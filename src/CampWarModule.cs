/*
 * Wires camp war into PureMVC. _Start registers the proxy, mediator and command, and _Dispose
 * removes each by the same NAME key, so those keys must match between the two.
 */
using PrireLin.Managers.Helper;
public class CampWarModule : BaseModule
    {
        public CampWarModule()
            : base(null)
        {
        }

        protected override void _Start()
        {
            facade.RegisterProxy(new CampWarProxy());
            facade.RegisterMediator(new CampWarMediator(_data));
            facade.RegisterCommand(CampWarCommand.NAME, typeof(CampWarCommand));
        }

        protected override void _Dispose()
        {
            facade.RemoveProxy(CampWarProxy.NAME);
            facade.RemoveMediator(CampWarMediator.NAME);
            facade.RemoveCommand(CampWarCommand.NAME);
        }
    }
