/*
 * Sends login-progress and error reports as HTTP GET requests through a single instance. The
 * static MarkLoginProgress and ReportError forward to that instance, which fills a reused
 * dictionary with the step or message, game tag, version, device, platform, account, ticket and
 * player fields, leaving out empty values, and passes it to Get. Get runs GET as a coroutine on
 * ZALMERIOBaseEngine.instance; GET builds an escaped query string and calls one of two optional
 * callbacks when the request ends. Exceptions raised while a report is built are caught and logged
 * rather than passed on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;
using PrireLin;

public class HttpUtil {
	/// <summary>
	/// The static initializer creates the only instance while _instance is still null, so any later
	/// new HttpUtil() throws.
	/// </summary>
	public HttpUtil() {
		if(_instance != null) {
			throw new UnityException("Error: Please use instance to get HttpUtil.");
		}		
	}
	static HttpUtil _instance = new HttpUtil();
	public static HttpUtil instance {
		get {
			return _instance;
		}
	}
	
	static public void MarkLoginProgress(String step, string desc = "")
	{
		// Calling ToString on a string returns the same text; a null step throws here, before the
		// try in LoginProgressStatistics.
		instance.LoginProgressStatistics(step.ToString(),desc);
	}
	
	static public void MarkLoginProgress(int step, string desc = "")
	{
		instance.LoginProgressStatistics(step.ToString (), desc);
	}
	
	/// <summary>
	/// Cleared at the start of each call. Reusing it works because StartCoroutine runs GET up to
	/// its first yield right away, so the URL is already built before the dictionary can change.
	/// </summary>
	private Dictionary<string, string> loginStaDict = new Dictionary<string, string>();
	public void LoginProgressStatistics(string step, string desc = "")
	{
		try{
			loginStaDict.Clear();
			string sta_url = ManagerTemplate<ConfigManager>.instance.GetLoginProgressStatisticsURL();
			// With no URL configured, nothing is sent and the failure is only logged.
			if(String.IsNullOrEmpty(sta_url))
			{
				PrireLin.Utils.DaltaVo.LogError("LoginProgressStatistics: not found statistics URL!!!", string.Empty);
				return;
			}
			//	阶段值
			loginStaDict.Add("step", step);
			//	游戏名，通过执行游戏项目刷的platform
			loginStaDict.Add("game", "bz");
			//	客户端游戏版本
			loginStaDict.Add("version", GameConfig.GameVersion);
			
			// Optional fields are added only when non-empty, and playerId is left out while the
			// player ID is 0.
			if(!string.IsNullOrEmpty(desc))
				loginStaDict.Add("desc", desc);
			
			//	登录服ID
			string server_id = SettingManager.instance.accountData.lastServerInfo.server_id.ToString();
			if(!string.IsNullOrEmpty(server_id))
				loginStaDict.Add("sid", server_id);
			//	手机设备唯一标识
			string dev_id =  SystemInfo.deviceUniqueIdentifier;
			if(!string.IsNullOrEmpty(dev_id))
				loginStaDict.Add("deviceId", dev_id);
			//	手机设备名
			string dev_name = SystemInfo.deviceName;
			if(!string.IsNullOrEmpty(dev_name))
				loginStaDict.Add("deviceName", dev_name);
			//	执行项目脚本的平台名 与config.ini中的platform一致
			string plat_name = ManagerTemplate<ConfigManager>.instance.CurPlatformName;
			if(!string.IsNullOrEmpty(plat_name))
				loginStaDict.Add("platform", plat_name);
			//	PlayerPrefs里存的账号
			string acc = SettingManager.instance.accountData.LocalAccount;
			if(!string.IsNullOrEmpty(acc))
				loginStaDict.Add("account", acc);
			//	用户验证串
			string ticket = ServerInfoManager.instance.LoginAccountTicket;
			if(!string.IsNullOrEmpty(ticket))
				loginStaDict.Add ("ticket", ticket);
			//	玩家ID（角色登录后才有）
			long player_id = ManagerTemplate<PlayerManager>.instance.GetPlayerID();
			if(player_id != 0)
				loginStaDict.Add("playerId", player_id.ToString());
			
			Get (sta_url, loginStaDict);
		} catch (Exception e)
		{
			PrireLin.Utils.DaltaVo.LogError("HTTPUtil Error:"+ e.Message, string.Empty);
		}
	}
	
	
	static public void ReportError(string msg)
	{
		// The message is logged before sending, whether or not an error URL is configured.
		PrireLin.Utils.DaltaVo.LogError("    ReportError!!!!!!!!!!!!!!!!!    " + msg, string.Empty);
		HttpUtil.instance.ErrorReport(msg);
	}
	private Dictionary<string, string> errorDict = new Dictionary<string, string>();
	public void ErrorReport(string msg)
	{
		try{
			errorDict.Clear();
			string err_url = ManagerTemplate<ConfigManager>.instance.ErrorReportURL;
			if(String.IsNullOrEmpty(err_url))
			{
				PrireLin.Utils.DaltaVo.LogError("ErrorReport: not found ErrorReport URL!!!", string.Empty);
				return;
			}
			errorDict.Add("msg", msg);
			//	游戏名，通过执行游戏项目刷的platform
			errorDict.Add("game", "bz");
			//	客户端游戏版本
			errorDict.Add("environment", Application.platform.ToString () + GameConfig.GameVersion);
		
			//	手机设备唯一标识
			string dev_id =  SystemInfo.deviceUniqueIdentifier;
			if(!string.IsNullOrEmpty(dev_id))
				errorDict.Add("deviceId", dev_id);
			//	手机设备名
			string dev_name = SystemInfo.deviceName;
			if(!string.IsNullOrEmpty(dev_name))
				errorDict.Add("deviceName", dev_name);
			//	执行项目脚本的平台名 与config.ini中的platform一致
			string plat_name = ManagerTemplate<ConfigManager>.instance.CurPlatformName;
			if(!string.IsNullOrEmpty(plat_name))
				errorDict.Add("platform", plat_name);
			// account here comes from ServerInfoManager.LoginAccountName, not from the locally
			// stored account used by the login report.
			string acc = ServerInfoManager.instance.LoginAccountName;
			if(!string.IsNullOrEmpty(acc))
				errorDict.Add("account", acc);
			
			//	用户验证串
			string ticket = ServerInfoManager.instance.LoginAccountTicket;
			if(!string.IsNullOrEmpty(ticket))
				errorDict.Add ("ticket", ticket);
			//	玩家ID（角色登录后才有）
			long player_id = ManagerTemplate<PlayerManager>.instance.GetPlayerID();
			if(player_id != 0)
				errorDict.Add("playerId", player_id.ToString());
			
			Get (err_url, errorDict);
		} catch (Exception e)
		{
			PrireLin.Utils.DaltaVo.LogError("HTTPUtil Error:"+ e.Message, string.Empty);
		}
	}
	
	/// <summary>
	/// get方法http请求
	/// </summary>
    public void Get(string url, Dictionary<string, string> values, Action CompCallBack = null, Action ErrorCallBack = null)
    {
		PrireLin.ZALMERIOBaseEngine.instance.StartCoroutine(GET(url, values, CompCallBack, ErrorCallBack));
    }
    private IEnumerator GET(string url, Dictionary<string, string> post, Action CompCallBack = null, Action ErrorCallBack = null)
    {
		string req_url = url;
		//	组URL拼接上参数
		if(post != null && post.Count > 0)
		{
			req_url = url + "?";
			foreach(KeyValuePair<string, string> post_arg in post)
			{
				req_url += (post_arg.Key + "=" + WWW.EscapeURL (post_arg.Value, System.Text.Encoding.UTF8) + "&");
			}
			req_url = req_url.Remove(req_url.Length - 1);
		}
		
        WWW www = new WWW(req_url);

        yield return www;

        if (www.error != null)
        {
			if(ErrorCallBack != null)
				ErrorCallBack();
        }
        else
        {
			if(CompCallBack != null)
				CompCallBack();
        }
    }
}
