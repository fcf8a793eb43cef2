/// <summary>
/// Treats every native message as a login result and forwards only user_id as the user name, so
/// loginKey stays at its default.
/// </summary>
public class SdkAipai : SDK {
    protected override string GetSDKClass()
    {
        return "com.zalmerio.kj.xproject.platform.sdk_aipai.SdkAipai";
    }
    protected override void OnMessage(int code, string data)
    {
        var loginInfo = new SDKManager.SDKLoginInfo();
        LoginInfoAiPai loginInfoAiPai = ParseData<LoginInfoAiPai>(data);
        loginInfo.userName = loginInfoAiPai.user_id;
        SDK.LoginComplete(loginInfo);
    }

    public class LoginInfoAiPai
    {
        public string user_id;
    }

}
