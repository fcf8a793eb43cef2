/*
 * Extends the base init and payment parameters for this channel, and logs in from native messages
 * that carry UserName, SessionID and AgentID.
 */
using System.Collections.Generic;

public class SdkPt : SDK {

    protected override string GetSDKClass() {
        return "com.zalmerio.xproject.platform.sdk_pt.SDKPt";
    }
    protected override Dictionary<string, object> SDKInit(System.Collections.Generic.Dictionary<string, object> jsonParams)
    {
        // The base keys are filled first. The added debug and agent_id keys must not already be
        // present, because Dictionary.Add throws on duplicates. agent_id is read from config
        // section Agent, key AgentID.
        jsonParams = base.SDKInit(jsonParams);
        jsonParams.Add("debug", false);
        jsonParams.Add("agent_id", ConfigManager.instance.GetValue("Agent", "AgentID"));
        return jsonParams;
    }
    protected override Dictionary<string, object> OnBeforePay(Dictionary<string, object> jsonParams)
    {
        // Level is added as the player level value itself, without ToString.
        jsonParams.Add("Level", PlayerManager.me.lv);
        return jsonParams;
    }


    protected override void OnMessage(int code, string data)
    {
        LoginInfoPt loginInfoPt = ParseData<LoginInfoPt>(data);
        var loginInfo = new SDKManager.SDKLoginInfo();
        loginInfo.userName = loginInfoPt.UserName;
        loginInfo.loginKey = loginInfoPt.SessionID;
        loginInfo.agentID = loginInfoPt.AgentID;
        SDK.LoginComplete(loginInfo);
    }

    public class LoginInfoPt
    {
		public string UserName;
		public string SessionID;
        public string AgentID;
    }
    
}
