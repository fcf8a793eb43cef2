/*
 * Logs in with only the sid as login key and leaves userName unset. It keeps the sid so that
 * OnBeforePay adds it to each payment under the key Sid.
 */
using System.Collections.Generic;
public class SdkKuaiwan : SDK {

    private string sid;

    protected override string GetSDKClass()
    {
        return "com.zalmerio.kj.xproject.platform.sdk_kuaiwan.SdkKuaiwan";
    }

    protected override void OnMessage(int code, string data)
    {
        var loginInfo = new SDKManager.SDKLoginInfo();
        LoginInfoKuaiWan loginInfoKuaiWan = ParseData<LoginInfoKuaiWan>(data);
        loginInfo.loginKey = loginInfoKuaiWan.sid;
        this.sid = loginInfoKuaiWan.sid;
		// Logs *** when a sid is present and an empty value otherwise, so the log shows whether a
		// sid exists without showing its value.
		UnityEngine.Debug.Log("Login_Sid=" + (string.IsNullOrEmpty(this.sid) ? "" : "***"));
        SDK.LoginComplete(loginInfo);
    }

    protected override Dictionary<string, object> OnBeforePay(Dictionary<string, object> jsonParams)
    {
        jsonParams.Add("Sid", sid);

        foreach (var key in jsonParams.Keys)
            UnityEngine.Debug.Log(key + "=" + (key == "Sid" ? "***" : jsonParams[key].ToString()));

        return jsonParams;
    }

    public class LoginInfoKuaiWan
    {
        public string sid;
    }
}
