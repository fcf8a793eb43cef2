/// <summary>
/// Treats every native message as a login result, passing userid as the user name and the url field
/// as the login key to SDK.LoginComplete.
/// </summary>
public class SdkKaopu : SDK {
    protected override string GetSDKClass()
    {
        return "com.zalmerio.kj.xproject.platform.sdk_kaopu.SdkKaopu";
    }

    protected override void OnMessage(int code, string data)
    {
        var loginInfo = new SDKManager.SDKLoginInfo();
        LoginInfoSdkkaopu loginInfoSdkkaopu = ParseData<LoginInfoSdkkaopu>(data);
        loginInfo.userName = loginInfoSdkkaopu.userid;
        loginInfo.loginKey = loginInfoSdkkaopu.url;
        SDK.LoginComplete(loginInfo);
    }
    public class LoginInfoSdkkaopu
    {
        public string url;
        public string userid;
    }
}
