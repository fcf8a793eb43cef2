/// <summary>
/// Treats every native message as a login result, mapping user_id to the user name and token to the
/// login key before calling SDK.LoginComplete.
/// </summary>
public class SdkGuopan : SDK
{
    protected override string GetSDKClass()
    {
        return "com.zalmerio.kj.xproject.platform.sdk_guopan.SdkGuopan";
    }

    protected override void OnMessage(int code, string data)
    {
        var loginInfo = new SDKManager.SDKLoginInfo();
        LoginInfoGuoPan loginInfoGuoPan = ParseData<LoginInfoGuoPan>(data);
        loginInfo.userName = loginInfoGuoPan.user_id;
        loginInfo.loginKey = loginInfoGuoPan.token;
        SDK.LoginComplete(loginInfo);
    }

    public class LoginInfoGuoPan
    {
        public string user_id;
        public string token;
    }
}
