/*
 * Handles login, role reporting and payment. Login splits the token into a login key and a name.
 * Role data goes as JSON to a static submitExtendData on SDK_JAVA_CLASS, which is a different Java
 * class from the one GetSDKClass names. OpenPay builds named payment keys and passes them through
 * OnBeforePay before SendToSDK.
 */
using UnityEngine;

public class SdkOppo : SDK {
    const string SDK_JAVA_CLASS = "com.calvafen.xytx.nearme.gamecenter.OppoActivity";
    protected override string GetSDKClass()
    {
        return "com.calvafen.xytx.nearme.gamecenter.SdkOppo";
    }

    protected override void OnMessage(int code, string data)
    {
		var loginInfo = new SDKManager.SDKLoginInfo();
		LoginInfoOppo loginInfoOppo = ParseData<LoginInfoOppo>(data);
		// Expects a token of at least two &-separated key=value pairs. For "a=K&b=N", the first
		// value K becomes loginKey and the second value N becomes passWord. A token missing the &
		// or an = throws an index exception here.
		string loginKey = loginInfoOppo.token.Split('&')[0].Split('=')[1];
		string loginName = loginInfoOppo.token.Split('&')[1].Split('=')[1];
		loginInfo.userName = loginInfoOppo.user_id;
		loginInfo.passWord = loginName;
		loginInfo.loginKey = loginKey;

		SDK.LoginComplete(loginInfo);
    }

    public override void SubmitRoleData(SDKManager.RoleData roleData)
    {
        string dataStr = JsonFx.Json.JsonWriter.Serialize(roleData);
        DaltaVo.Log("SubmitRoleData:" + dataStr);
        submitExtendData("loginGameRole", dataStr);
    }

    public static void submitExtendData(string dataType, string dataStr)
    {
        callSdkApi("submitExtendData", dataType, dataStr);
    }

    static void callSdkApi(string apiName, params object[] args)
    {
        DaltaVo.LogError("Unity3D " + apiName + " calling...");
        using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            jc.CallStatic(apiName, args);
        }
    }

    public override void OpenPay(PayParam payParam, OrderResult resp)
    {
        DaltaVo.LogError(".....OpenPay is coming.....");
        var jsonParams = NewParam();
        jsonParams.Add("RechargeType", payParam.gt);
        jsonParams.Add("RechargeName", payParam.gtn);
        jsonParams.Add("Amount", payParam.m);
        // The order id comes from resp.data of the order result, not from payParam.
        jsonParams.Add("OrderID", resp.data);
        jsonParams.Add("ServerID", payParam.s);
        jsonParams.Add("Platform", payParam.p);
        jsonParams.Add("PlayerID", payParam.r);
        jsonParams.Add("PlayerName", payParam.rn);
        jsonParams.Add("AccountName", payParam.un);
        jsonParams.Add("Game", payParam.g);
        jsonParams.Add("AmountType", payParam.at);
        // Count is ten times the amount: an m of 6 gives 60.
        jsonParams.Add("Count", payParam.m * 10);
        SendToSDK("OpenPay", OnBeforePay(jsonParams));
    }

    public class LoginInfoOppo
    {
        public string user_id;
        public string token;
    }

}
