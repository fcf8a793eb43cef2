/*
 * Logs in with UID and Session from native messages. Before payment it appends the player's gold,
 * vip, level, guild name and server name.
 */
using System.Collections.Generic;

public class SdkXiaomi : SDK {

    protected override string GetSDKClass()
    {
        return "com.zalmerio.kj.xproject.platform.sdk_xiaomi.SdkXiaomi";
    }

    protected override void OnMessage(int code, string data)
    {
        var loginInfo = new SDKManager.SDKLoginInfo();
        LoginInfoXiaomi loginInfoXiaomi = ParseData<LoginInfoXiaomi>(data);
        loginInfo.userName = loginInfoXiaomi.UID;
        loginInfo.loginKey = loginInfoXiaomi.Session;
        SDK.LoginComplete(loginInfo);
    }

    protected override Dictionary<string, object> OnBeforePay(Dictionary<string, object> jsonParams)
    {
		// Gold, vip and level are sent as strings via ToString. Dictionary.Add throws if any of
		// these five keys already exists in the parameters.
		jsonParams.Add("Balance", PlayerManager.me.gold.ToString());
		jsonParams.Add("Vip", PlayerManager.me.vip.ToString());
		jsonParams.Add("Level", PlayerManager.me.lv.ToString());
		jsonParams.Add("Guild", PlayerManager.me.guild_name);
		jsonParams.Add("ServerName", PlayerManager.instance.playerServerInfo.server_name);
        return jsonParams;
    }

    public class LoginInfoXiaomi
    {
        public string UID;
        public string Session;
    }
}
