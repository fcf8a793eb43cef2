/*
 * Logs in from native messages and keeps all seven login fields so that each later payment can
 * carry them. OnMessage maps user_id, access_token and type onto the login info, with type used as
 * agentID, and stores every field. OnBeforePay then appends all seven to the payment parameters
 * and logs each key.
 */
using System.Collections.Generic;

public class SdkTencent : SDK
{
    string user_id, pf, pf_key, pay_token, wx_refresh, type, access_token;

    protected override string GetSDKClass() {
        return "com.zalmerio.kj.xproject.platform.sdk_tencent.SdkTencent";
    }

    protected override void OnMessage(int code, string data)
    {
        var loginInfo = new SDKManager.SDKLoginInfo();
        LoginInfoTencent loginInfoTencent = ParseData<LoginInfoTencent>(data);
        loginInfo.userName = loginInfoTencent.user_id;
        loginInfo.loginKey = loginInfoTencent.access_token;
        loginInfo.agentID = loginInfoTencent.type;

        this.user_id = loginInfoTencent.user_id;
        this.pf = loginInfoTencent.pf;
        this.pf_key = loginInfoTencent.pf_key;
        this.pay_token = loginInfoTencent.pay_token;
        this.wx_refresh = loginInfoTencent.wx_refresh;
        this.type = loginInfoTencent.type;
        this.access_token = loginInfoTencent.access_token;

        SDK.LoginComplete(loginInfo);
    }
    protected override Dictionary<string, object> OnBeforePay(Dictionary<string, object> jsonParams)
    {
        // Dictionary.Add throws if any of these seven keys is already present in the incoming
        // parameters.
        jsonParams.Add("user_id", user_id);
        jsonParams.Add("pf", pf);
        jsonParams.Add("pf_key", pf_key);
        jsonParams.Add("pay_token", pay_token);
        jsonParams.Add("wx_refresh", wx_refresh);
        jsonParams.Add("type", type);
        jsonParams.Add("access_token", access_token);

        foreach (var key in jsonParams.Keys)
        {
            // pf_key, pay_token, wx_refresh and access_token are masked as *** in the log. Every
            // other key, including user_id, pf, type and the base keys, is printed with its value.
            bool isSecret = key == "pf_key" || key == "pay_token" || key == "wx_refresh" || key == "access_token";
            UnityEngine.Debug.Log(key + "=" + (isSecret ? "***" : jsonParams[key].ToString()));
        }

        return jsonParams;
    }

    public class LoginInfoTencent
    {
        public string  user_id ;
        public string  pay_token;
        public string  pf ;
        public string pf_key ;
        public string access_token ;
        public string wx_refresh ;
        public string type;
    }
}
