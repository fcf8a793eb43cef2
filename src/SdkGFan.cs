/// <summary>
/// Treats every native message as a login result: user_id becomes the user name and token the login
/// key, and both go to SDK.LoginComplete.
/// </summary>
public class SdkGFan : SDK
{
    protected override string GetSDKClass()
    {
        return "com.zalmerio.kj.xproject.platform.sdk_gfan.SdkGFan";
    }

    protected override void OnMessage(int code, string data)
    {
        var loginInfo = new SDKManager.SDKLoginInfo();
        LoginInfoGFan loginInfoGFan = ParseData<LoginInfoGFan>(data);
        loginInfo.userName = loginInfoGFan.user_id;
        loginInfo.loginKey = loginInfoGFan.token;
        SDK.LoginComplete(loginInfo);
    }

    public class LoginInfoGFan
    {
        public string user_id;
        public string token;
    }
}
