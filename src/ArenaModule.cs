/*
 * Registers the arena proxy, mediator and command with the facade when the module starts, and
 * removes each by its NAME when the module is disposed.
 */
using PrireLin.Managers.Helper;

public class ArenaModule : BaseModule
{
    public ArenaModule() : base(null)
    {

    }
    //启动模块
    protected override void _Start()
    {
        facade.RegisterProxy(new ArenaProxy());
        facade.RegisterMediator(new ArenaMediator(_data));
        facade.RegisterCommand(ArenaCommand.NAME, typeof(ArenaCommand));   
    }
    //退出模块
    protected override void _Dispose()
    {
        facade.RemoveProxy(ArenaProxy.NAME);
        facade.RemoveMediator(ArenaMediator.NAME);
        facade.RemoveCommand(ArenaCommand.NAME);    
    }
}
