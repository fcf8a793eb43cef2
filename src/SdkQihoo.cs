/// <summary>
/// Treats every native message as a login result, mapping UserName and AccessToken onto the user
/// name and login key before SDK.LoginComplete.
/// </summary>
public class SdkQihoo : SDK {
    protected override string GetSDKClass()
    {
        return "com.zalmerio.kj.xproject.platform.sdk_qihoo.SdkQihoo";
    }

    protected override void OnMessage(int code, string data)
    {
        var loginInfo = new SDKManager.SDKLoginInfo();
        LoginInfoQihoo loginInfoQihoo = ParseData<LoginInfoQihoo>(data);
        loginInfo.userName = loginInfoQihoo.UserName;
        loginInfo.loginKey = loginInfoQihoo.AccessToken;
        SDK.LoginComplete(loginInfo);
    }

    public class LoginInfoQihoo
    {
        public string UserName;
		public string AccessToken;
    }
}
