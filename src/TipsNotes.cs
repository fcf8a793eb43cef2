/// <summary>
/// Notification names used by the tips mediator, its views and senders.
/// </summary>
public class TipsNotes
{
    public const string SHOW_TIPS = "SHOP_TIPS";
    public const string BILIBILI_RUN_SECOND = "BILIBILI_RUN_SECOND";
    public const string CHAT_TIPS = "CHAT_TIPS";
    public const string ADD_BBMSG = "ADD_BBMSG";
}
