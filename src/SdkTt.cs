public class SdkTt : SDK {

    protected override string GetSDKClass()
    {
        return "com.zalmerio.kj.xproject.platform.sdk_tt.SdkTT";
    }
    /// <summary>
    /// Every message code is treated as a login. The uid and session id become the name and key.
    /// </summary>
    protected override void OnMessage(int code, string data)
    {
        var loginInfo = new SDKManager.SDKLoginInfo();
        LoginInfoTt loginInfoTt = ParseData<LoginInfoTt>(data);
        loginInfo.userName = loginInfoTt.uid;
        loginInfo.loginKey = loginInfoTt.session_id;
        SDK.LoginComplete(loginInfo);
    }

    public class LoginInfoTt
    {
        public string session_id;
        public string uid;
    }
	
}
