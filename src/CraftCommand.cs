/*
 * Passes each craft request on to the craft proxy. Execute looks up the proxy registered under
 * CraftProxy.NAME and switches on the notification's Type, not its Name. It then calls the
 * matching request method, in most cases handing over the Body untouched. The constants below
 * carry CraftNotes values, so the refresh and transfer cases can be written against this class. A
 * Type with no case does nothing.
 */
using PureMVC.Patterns;

/// <summary>
/// Routes the craft pages' requests by their type to the craft proxy, which sends them to the
/// server.
/// </summary>
public class CraftCommand : SimpleCommand
{
    public static string NAME = "CraftCommand";

    /// <summary>
    /// These are const, unlike the static NAME, and that is what lets Execute use them as case
    /// labels. Each takes its text from CraftNotes, so a change there changes it here.
    /// </summary>
    public const string CRAFT_CHOOSE_REFRESH_ITEM = CraftNotes.CRAFT_CHOOSE_REFRESH_ITEM;
    public const string CRAFT_FILL_REFRESH_STORAGE = CraftNotes.CRAFT_FILL_REFRESH_STORAGE;
    public const string CRAFT_FILL_REFRESH_COST_STORAGE = CraftNotes.CRAFT_FILL_REFRESH_COST_STORAGE;
    /// <summary>
    /// The refresh request (stage 1 of a refresh), CraftNotes.CRAFT_REFRESH_1_REQ.
    /// </summary>
    public const string CRAFT_REFRESH_2_REQ = CraftNotes.CRAFT_REFRESH_1_REQ;
    public const string CRAFT_TRANSFER_2_REQ = CraftNotes.CRAFT_TRANSFER_2_REQ;
    public const string CRAFT_REFRESH_CANCEL_REQ = CraftNotes.CRAFT_REFRESH_CANCEL_REQ;

    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        // The proxy must already be registered. as gives null when the lookup finds nothing or
        // finds another type, and any matched case then throws when it calls through that null.
        CraftProxy proxy = Facade.RetrieveProxy(CraftProxy.NAME) as CraftProxy;
        // Every case value must be a distinct string or the switch will not compile. Two
        // CraftNotes constants given the same text would therefore break this class.
        switch (notification.Type)
        {
            case CraftNotes.CRAFT_START_MERGE:
                proxy.requestCraft(notification.Body);
                break;
            case CraftNotes.CRAFT_START_AUTO_MERGE:
                proxy.requestAutoMerge(notification.Body);
                break;
            case CraftNotes.CRAFT_START_COMPOSE:
                proxy.requestCompose(notification.Body);
                break;
            case CraftNotes.CRAFT_START_DECOMPOSE:
                proxy.requestDecompose(notification.Body);
                break;
            // This request and the next take no body, so whatever the notification carries is
            // dropped.
            case CraftNotes.CRAFT_GET_DECOMPOSE_RESULT:
                proxy.requestGetDecomposeResult();
                break;
            case CraftNotes.CRAFT_CHECK_DECOMPOSE_STORAGE:
                proxy.requestCheckDecomposeStorage();
                break;
            case CraftNotes.CRAFT_START_STRENGTHEN:
                proxy.requestStrengthen(notification.Body);
                break;
            case CraftNotes.CRAFT_BUY_STRENGTHEN_CHANCE:
                proxy.requestBuyStrengthenChance(notification.Body);
                break;
            case CraftNotes.CRAFT_REQ_EVOLUTION:
                proxy.requestEvolution(notification.Body);
                break;
            case CraftNotes.CRAFT_REQ_GRADUALE:
                proxy.requestGraduale(notification.Body);
                break;
            case CraftNotes.CRAFT_TRANSFER_REQ:
                proxy.reqTransfer(notification.Body);
                break;
            case CRAFT_REFRESH_2_REQ:
                proxy.reqRefreshTransfer_1(notification.Body);
                break;
            case CRAFT_TRANSFER_2_REQ:
                proxy.reqRefreshTransfer_2(notification.Body);
                break;
            case CRAFT_REFRESH_CANCEL_REQ:
                proxy.reqCancelRefresh(notification.Body);
                break;
        }
    }
}
