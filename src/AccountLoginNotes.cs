/// <summary>
/// Holds the eleven account-login notification names, each string equal to its own constant name.
/// AccountLoginMediator subscribes to nine of them; ACCOUNTLOGIN_PLATFORM_NOTICE_DONE and
/// ACCOUNTLOGIN_JUMP_SERVER_LIST are not among its interests.
/// </summary>
public class AccountLoginNotes
{
    public const string ACCOUNTLOGIN_PLATFORM_NOTICE_DONE = "ACCOUNTLOGIN_PLATFORM_NOTICE_DONE";
    public const string ACCOUNTLOGIN_PLAY_TITLE_ANI = "ACCOUNTLOGIN_PLAY_TITLE_ANI";
    public const string ACCOUNTLOGIN_SHOW_SERVER_LIST = "ACCOUNTLOGIN_SHOW_SERVER_LIST";
    public const string ACCOUNTLOGIN_SHOW_LAST_SERVER = "ACCOUNTLOGIN_SHOW_LAST_SERVER";
    public const string ACCOUNTLOGIN_SELECT_SERVER = "ACCOUNTLOGIN_SELECT_SERVER";
    public const string ACCOUNTLOGIN_JUMP_SERVER_LIST = "ACCOUNTLOGIN_JUMP_SERVER_LIST";
    public const string ACCOUNTLOGIN_NEED_VERSION_UP = "ACCOUNTLOGIN_NEED_VERSION_UP";
    public const string ACCOUNTLOGIN_LOGIN_DONE = "ACCOUNTLOGIN_LOGIN_DONE";
    public const string ACCOUNTLOGIN_LOCAL_LOGIN = "ACCOUNTLOGIN_LOCAL_LOGIN";
    public const string SERVER_LIST_CHANGE_PAGE = "SERVER_LIST_CHANGE_PAGE";
    
    public const string ACCOUNTLOGIN_SHOW_PLATFORM_NOTICE = "ACCOUNTLOGIN_SHOW_PLATFORM_NOTICE";
        
    public AccountLoginNotes()
    {

    }
}
