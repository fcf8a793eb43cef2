/// <summary>
/// Login-only channel adapter: every native message, whatever its code, is parsed as LoginInfo83wan
/// and handed to SDK.LoginComplete. For payment, FillPayParam shows tip 375 and returns null
/// instead of pay parameters, and OpenPay does nothing.
/// </summary>
public class Sdk83wan : SDK {

    protected override string GetSDKClass()
    {
        return "com.zalmerio.kj.xproject.platform.sdk_83wan.Sdk83wan";
    }

    protected override void OnMessage(int code, string data)
    {
        var loginInfo = new SDKManager.SDKLoginInfo();
        LoginInfo83wan loginInfo83wan = ParseData<LoginInfo83wan>(data);
        loginInfo.userName = loginInfo83wan.UserName;
        loginInfo.loginKey = loginInfo83wan.Hash;
        SDK.LoginComplete(loginInfo);
    }
    public override PayParam FillPayParam(NetProtocol.ResponseRechargeOrderResp resp)
    {
        TipsManager.ShowTip(375);
        return null;
    }

    public override void OpenPay(PayParam payParam, OrderResult resp)
    {
        
    }

    public class LoginInfo83wan
    {
        public string UserName;
        public string Hash;
    }
}
