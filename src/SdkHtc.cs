/*
 * Keeps the userId and session from the latest login so that OnBeforePay can attach them to every
 * payment request. The session is masked as *** in the payment log.
 */
using System.Collections.Generic;
public class SdkHtc : SDK {

    private string userId, session;

    protected override string GetSDKClass()
    {
        return "com.zalmerio.kj.xproject.platform.sdk_htc.SdkHtc";
    }

    protected override void OnMessage(int code, string data)
    {
        var loginInfo = new SDKManager.SDKLoginInfo();
        LoginInfoHtc loginInfoHtc = ParseData<LoginInfoHtc>(data);
        loginInfo.userName = loginInfoHtc.userId;
        loginInfo.loginKey = loginInfoHtc.session;
        this.userId = loginInfoHtc.userId;
        this.session = loginInfoHtc.session;
        SDK.LoginComplete(loginInfo);
    }

	protected override Dictionary<string, object> OnBeforePay(Dictionary<string, object> jsonParams)
	{
        // Dictionary.Add throws if a key already exists, so the incoming parameters must not
        // already contain userId or session.
        jsonParams.Add("userId", userId);
        jsonParams.Add("session", session);

        foreach(var key in jsonParams.Keys)
            UnityEngine.Debug.Log(key + "=" + (key == "session" ? "***" : jsonParams[key].ToString()));

        return jsonParams;
    }

    public class LoginInfoHtc
    {
        public string userId;
        public string session;
    }
}
