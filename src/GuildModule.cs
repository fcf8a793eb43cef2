/*
 * Wires the guild feature into the facade. _Start registers the command, the proxy and three
 * mediators; _Dispose removes that same set by their NAME fields. GuildMediator receives the
 * module's _data.
 */
using PureMVC.Interfaces;
using PrireLin;

public class GuildModule : PrireLin.Managers.Helper.BaseModule
{
    public GuildModule() : base(null)
    {
    }

    protected override void _Start()
    {
        #region Guild

        facade.RegisterCommand(GuildCommand.NAME, typeof(GuildCommand));

        facade.RegisterProxy(new GuildProxy());
        facade.RegisterMediator(new GuildMediator(_data));
        facade.RegisterMediator(new GuildApplyMediator());
        facade.RegisterMediator(new GuildLogMediator());

        #endregion
    }

    protected override void _Dispose()
    {
        // Removal looks objects up by the static NAME values, which match the names passed to each
        // base constructor.
        facade.RemoveProxy(GuildProxy.NAME);
        facade.RemoveMediator(GuildMediator.NAME);
        facade.RemoveMediator(GuildApplyMediator.NAME);
        facade.RemoveMediator(GuildLogMediator.NAME);

        facade.RemoveCommand(GuildCommand.NAME);
    }
}
