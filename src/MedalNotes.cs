/// <summary>
/// 面板通知
/// </summary>
public class MedalNotes
{
    /// <summary>
    /// The first two names go to MedalMediator; the last two are notification types read by
    /// MedalCommand.
    /// </summary>
    public const string SHOW_PANEL = "medal_show_panel";
    public const string UPDATE_PANEL = "medal_update_panel";

    public const string GET_MEDAL_REQ = "get_medal_req";
    public const string UPGRADE_MEDAL_REQ = "upgrade_medal_req";
}
