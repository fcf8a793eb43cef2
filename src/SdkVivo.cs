/// <summary>
/// Treats every native message as a login result, passing user_id as the user name and token as the
/// login key to SDK.LoginComplete.
/// </summary>
public class SdkVivo : SDK {
    protected override string GetSDKClass()
    {
        return "com.calvafen.xytx.vivo.SdkVivo";
    }

    protected override void OnMessage(int code, string data)
    {
        var loginInfo = new SDKManager.SDKLoginInfo();
        LoginInfoViVo loginInfoViVo = ParseData<LoginInfoViVo>(data);
        loginInfo.userName = loginInfoViVo.user_id;
        loginInfo.loginKey = loginInfoViVo.token;

        SDK.LoginComplete(loginInfo);
    }
    public class LoginInfoViVo
    {
        public string user_id;
		public string token;
    }

}
