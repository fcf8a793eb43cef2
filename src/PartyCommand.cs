/*
 * Handles one party notification by its Type, calling the matching PartyProxy method and passing
 * the Body through where that call takes one. The proxy is looked up again on every Execute, and a
 * Type that matches no case does nothing.
 */
using PureMVC.Patterns;

/// <summary>
/// Routes the party requests by their type to the party proxy, which sends them to the server.
/// </summary>
public class PartyCommand : SimpleCommand
{
    public static string NAME = "PartyCommand";

    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        // If no PartyProxy is registered under PartyProxy.NAME, the as cast yields null and any
        // matching case throws NullReferenceException.
        PartyProxy proxy = Facade.RetrieveProxy(PartyProxy.NAME) as PartyProxy;
        switch (notification.Type)
        {
            // C# case labels must be constants, so each PartyNotes name used here must be a const
            // string.
            case PartyNotes.PARTY_CREATE_PARTY:
                proxy.CreateParty();
                break;
            case PartyNotes.PARTY_INVITE_TARGET:
                proxy.InviteTarget(notification.Body);
                break;
            case PartyNotes.PARTY_REPLY_INVITE:
                proxy.ReplyInvite(notification.Body);
                break;
            case PartyNotes.PARTY_APPLY_TEAM:
                proxy.ApplyTeam(notification.Body);
                break;
            case PartyNotes.PARTY_REPLY_APPLY_TEAM:
                proxy.ReplyApply(notification.Body);
                break;
            case PartyNotes.PARTY_QUIT_PARTY:
                proxy.QuitParty();
                break;
            case PartyNotes.PARTY_KICK_MEMBER:
                proxy.KickMember(notification.Body);
                break;
            case PartyNotes.PARTY_ASSIGN_LEADER:
                proxy.AssignLeader(notification.Body);
                break;
            case PartyNotes.PARTY_RANDOM_JOIN:
                proxy.RandomJoin();
                break;
            case PartyNotes.PARTY_NEAR_PLAYER_LIST:
                // The Body is unboxed to int, so it must be a boxed int; a long or a string throws
                // InvalidCastException.
                proxy.GetNearPlayerList((int)notification.Body);
                break;
            case PartyNotes.PARTY_NEAR_PLAYER_SENCE_POSITION:
                proxy.GetNearPlayerScenePosition(notification.Body);
                break;
        }
    }
}
