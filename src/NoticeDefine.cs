/// <summary>
/// Notification names that the managers send to the login screen (the same as AccountLoginNotes).
/// </summary>
public class NoticeDefine
{
    public const string ACCOUNTLOGIN_SHOW_LAST_SERVER = AccountLoginNotes.ACCOUNTLOGIN_SHOW_LAST_SERVER;
    public const string ACCOUNTLOGIN_SHOW_SERVER_LIST = AccountLoginNotes.ACCOUNTLOGIN_SHOW_SERVER_LIST;
    public const string SERVER_LIST_CHANGE_PAGE = AccountLoginNotes.SERVER_LIST_CHANGE_PAGE;
}

/// <summary>
/// State event names that the managers send to the state machine.
/// </summary>
public class StateIDDefine
{
    public const string GetResourceSuc = AccountState.GetResourceSuc;
}
