/*
 * Registers the chat command, mediator and proxy with the facade when the module starts, and
 * removes them by their NAME keys, in reverse order, on dispose.
 */
using PrireLin.Managers.Helper;
using PureMVC.Interfaces;


public class ChatModule : BaseModule
{
    public ChatModule()
        : base(null)
    {

    }
    protected override void _Start()
    {
        facade.RegisterCommand(ChatCommand.NAME, typeof(ChatCommand));
        facade.RegisterMediator(new ChatMediator(_data));
        facade.RegisterProxy(new ChatProxy());
    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(ChatProxy.NAME);
        facade.RemoveMediator(ChatMediator.NAME);
        facade.RemoveCommand(ChatCommand.NAME);
    }
}
