/*
 * Reports the current player's profile to a Java class as a JSON string. GetParams snapshots
 * player and server data into a dictionary. LoginWeme sends that snapshot and caches it, and
 * UpdateInfo resends only when level or guild name differs from the cache. LoginWeme therefore has
 * to run before UpdateInfo, because the comparison reads the cached dictionary.
 */
using System.Collections.Generic;
using JsonFx.Json;

public class SDKWeme : SDKInterface<SDKWeme>
{
    
    protected override string GetJavaClass()
    {
        return "com.xpoject.SDKWeme";
    }

    /// <summary>
    /// 登录
    /// </summary>
    public void LoginWeme()
    {
        Dictionary<string,object> dict = GetParams();
        string content = JsonWriter.Serialize(dict);
        cacheDict = dict;
        CallAPI("LoginWeme", content);
    }

    private Dictionary<string, object> GetParams() {
        Dictionary<string,object> dict = new Dictionary<string, object>();
        NetProtocol.PlayerAllInfo playerInfo = PlayerManager.me;
        dict.Add("user_id", playerInfo.id.ToString());
        // The mapping is inverted: sex 1 is sent as "0", and any other value, such as 0 or 2, is
        // sent as "1".
        dict.Add("sex", playerInfo.sex!=1?"1":"0");
        dict.Add("head_url", string.Empty);
        dict.Add("nick_name", playerInfo.nick_name);
        dict.Add("level", playerInfo.lv.ToString());
        dict.Add("guild_name", playerInfo.guild_name);
        dict.Add("career", GetCareer(playerInfo.career));
        dict.Add("server", SettingManager.instance.accountData.lastServerInfo.server_name);
        return dict;
    }
    /// <summary>
    /// Maps career codes 100, 200 and 300 to fixed text labels, and gives any other code a fallback
    /// label.
    /// </summary>
    private string GetCareer(int career){
        switch(career){
            case 100: return "战士";
            case 200: return "法师";
            case 300: return "道士";
        }
        return "无";
    }


    Dictionary<string, object> cacheDict;

    public void UpdateInfo(){
        Dictionary<string,object> dict = GetParams();
        if (CompareInfo(cacheDict, dict))
            return;
        cacheDict = dict;
        string content = JsonWriter.Serialize(dict);
        CallAPI("UpdateInfo", content);
    }

    /// <summary>
    /// Only level and guild_name are compared, so a change to nickname, career or server alone
    /// never triggers an UpdateInfo send.
    /// </summary>
    private bool CompareInfo(Dictionary<string,object> dict1, Dictionary<string,object> dict2)
    {
        bool isEqual = true;
        if(!dict1["level"].ToString().Equals(dict2["level"].ToString()))
            isEqual = false;
        if(!dict1["guild_name"].ToString().Equals(dict2["guild_name"].ToString()))
            isEqual = false;

        return isEqual;
    }


    /// <summary>
    /// 打开平台界面
    /// </summary>
    public void OpenWeme()
    {
        CallAPI("OpenWeme");
    }

}
