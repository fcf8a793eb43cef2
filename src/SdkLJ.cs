/*
 * Logs in from native messages and reports role data through a second Java class. Login maps
 * UserID, ChannelLabel, Token and ChannelID onto the user name, password, login key and agentID
 * fields. SubmitRoleData serializes the role with JsonFx and calls submitExtendData statically on
 * SDK_JAVA_CLASS. Exit goes through CallAPI to the class that GetSDKClass names.
 */
using UnityEngine;

public class SdkLJ : SDK {
    const string SDK_JAVA_CLASS = "com.ljapps.p1324.LJActivity";
    protected override string GetSDKClass() 
    {
        return "com.zalmerio.kj.xproject.platform.sdk_lj.SdkLJ";
    }

    protected override void OnMessage(int code, string data)
    {
        LoginInfoLJ loginInfoLJ = ParseData<LoginInfoLJ>(data);
        var loginInfo = new SDKManager.SDKLoginInfo();
        loginInfo.userName = loginInfoLJ.UserID;
        loginInfo.passWord = loginInfoLJ.ChannelLabel;
        loginInfo.loginKey = loginInfoLJ.Token;
        loginInfo.agentID = loginInfoLJ.ChannelID;
        SDK.LoginComplete(loginInfo);
    }

    public override void Exit()
    {
        CallAPI("Exit");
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
        // Each call creates a fresh AndroidJavaClass, and the using block releases its Java
        // reference once the static call returns.
        using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            jc.CallStatic(apiName, args);
        }
    }

    public class LoginInfoLJ
    {
        public string UserID;
        public string ChannelLabel;
        public string Token;
        public string ChannelID;
    }
}
