/*
 * Registers the NPC proxy, mediator and command with the facade on start and removes all three by
 * name on dispose. NPCNotes holds the notification names they exchange, so the names in _Dispose
 * must match those registered in _Start.
 */
using PrireLin.Managers.Helper;
using PureMVC.Patterns;
using Config;
public class NPCModule : BaseModule
{
    public NPCModule()
        : base (null)
    {
    }

    protected override void _Start()
    {
        facade.RegisterProxy(new NPCProxy());
        facade.RegisterMediator(new NPCMediator(_data));
        facade.RegisterCommand(NPCCommand.NAME, typeof(NPCCommand));

    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(NPCProxy.NAME);
        facade.RemoveMediator(NPCMediator.NAME);
        facade.RemoveCommand(NPCCommand.NAME);
    }
}

public class NPCNotes
{
    public const string NPC_PUSH_BT = "NPC_PUSH_BT";
    public const string NPC_TRANSMIT_BT = "NPC_TRANSMIT_BT";
}
