/*
 * Routes native messages by code: 2 completes a login whose only field is the token as login key,
 * 99 raises SwitchAccount on the state machine, and other codes are ignored. Role data is sent to
 * the native side as JSON under the loginGameRole type, and Exit forwards to the native Exit.
 */
using UnityEngine;

public class SdkHuawei : SDK {
    protected override string GetSDKClass() 
    {
        return "com.zalmerio.kj.xproject.platform.sdk_huawei.SdkHuawei";
    }


    protected override void OnMessage(int code, string data)
    {
        int r1 = 2;
        int r2 = 99;
        if (code == r1)
        {
            LoginInfoHuaWei loginInfoHuaWei = ParseData<LoginInfoHuaWei>(data);
            var loginInfo = new SDKManager.SDKLoginInfo();
            loginInfo.loginKey = loginInfoHuaWei.Token;
            SDK.LoginComplete(loginInfo);
        }
        else if (code == r2)
        {
            changeAccount();
        }

    }

    public override void Exit()
    {
        CallAPI("Exit");
    }

    public override void SubmitRoleData(SDKManager.RoleData roleData)
    {
        string dataStr = JsonFx.Json.JsonWriter.Serialize(roleData);
        DaltaVo.Log("SubmitRoleData:" + dataStr);
        SendToSDK("loginGameRole", dataStr);
    }
    public void changeAccount()
    {
        StateMachine.Instance.Event("SwitchAccount");
    }

    public class LoginInfoHuaWei
    {
        public string Token;
    }

}
