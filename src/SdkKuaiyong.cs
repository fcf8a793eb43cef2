/// <summary>
/// Treats every native message as a login result. It maps username to the user name, tokenKey to
/// the login key and guid to agentID, then calls SDK.LoginComplete; no field is kept on the
/// instance.
/// </summary>
public class SdkKuaiyong : SDK {
    protected override string GetSDKClass()
    {
        return "com.zalmerio.kj.xproject.platform.sdk_kuaiyong.SdkKuaiyong";
    }

    protected override void OnMessage(int code, string data)
    {
        var loginInfo = new SDKManager.SDKLoginInfo();
        LoginInfoSdkkuaiyong loginInfoSdkkuaiyong = ParseData<LoginInfoSdkkuaiyong>(data);
        loginInfo.userName = loginInfoSdkkuaiyong.username;
        loginInfo.loginKey = loginInfoSdkkuaiyong.tokenKey;
        loginInfo.agentID = loginInfoSdkkuaiyong.guid;
        SDK.LoginComplete(loginInfo);
    }

    public class LoginInfoSdkkuaiyong
    {
        public string guid;
        public string username;
        public string tokenKey;
    }
}
