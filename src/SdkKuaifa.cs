/// <summary>
/// Treats every native message as a login result, using openid as the user name and token as the
/// login key. OpenUserCenter_Kuaifa is a separate call that forwards to the native openUserCenter
/// API.
/// </summary>
public class SdkKuaifa : SDK {
    protected override string GetSDKClass()
    {
        return "com.zalmerio.kj.xproject.platform.sdk_kuaifa.SdkKuaifa";
    }

    public void OpenUserCenter_Kuaifa()
    {
        CallAPI("openUserCenter");
    }

    protected override void OnMessage(int code, string data)
    {
        var loginInfo = new SDKManager.SDKLoginInfo();
        LoginInfoSdkkuaifa loginInfoSdkkuaifa = ParseData<LoginInfoSdkkuaifa>(data);
        loginInfo.userName = loginInfoSdkkuaifa.openid;
        loginInfo.loginKey = loginInfoSdkkuaifa.token;
        SDK.LoginComplete(loginInfo);
    }

    public class LoginInfoSdkkuaifa
    {
        public string token;
        public string openid;
    }
}
