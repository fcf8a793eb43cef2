/*
 * Reads settings from the selected server's config data. OnInit selects a server and, if the SDK
 * interface returns text, loads that text as XML. Every getter then resolves a module and a key
 * through GetValue on ServerInfoConfig.CurDataNode. Several getters cache their first result in a
 * field, so data loaded after that first read is not seen by them.
 */
using System;
using PrireLin.Managers;

public class ConfigManager:ManagerTemplate<ConfigManager>
{		
	private string ResURL = string.Empty;
	private string LoginProgressStatisticsURL = string.Empty;
	private string version = string.Empty;
	private int serverAreaId = -1;
	private string resVersion = string.Empty;
	private string LoginIPAllowanceCheckURL = string.Empty;
	
	public string CurPlatformName
	{
		get
		{
			// Not cached, so it is looked up on every call; it is null when the SDK module is
			// missing.
			return GetValue("SDK", "Platform");
		}
	}
	
	private DataNode CurDataNode
	{
		get
		{
			return ServerInfoConfig.CurDataNode;
		}
	}
	
	protected override void OnInit()
	{
		ServerInfoConfig.SelectServer();
        // A null text leaves the XML unloaded.
        string text = SDKInterface<ServerInfoConfig>.Instance.GetText();
        if (text != null)
        {
            ServerInfoConfig.LoadXML(text);
        }
	}
	
	public bool IsBaiduPlatform()
	{
		return false;
	}
	
	public string GetValue(string Module, string Key)
	{
		// Returns null only for a missing module; for a present module, the key lookup result is
		// passed through as it is.
		DataModule dataModule = CurDataNode.GetModule(Module);
		if (dataModule == null)
		{
			return null;
		}
		else
		{
			return dataModule.GetData(Key);
		}
	}
	
	public string GetResURL()
	{
		// A null lookup result is stored as it is, and because null differs from string.Empty, it
		// is returned on later calls without a new lookup.
		if (ResURL == string.Empty)
		{
			ResURL = ConfigManager.instance.GetValue("Resource","Url");
		}
		return ResURL;
	}
	
	public string GetLoginProgressStatisticsURL()
	{
		if (LoginProgressStatisticsURL == string.Empty)
		{
			LoginProgressStatisticsURL = ConfigManager.instance.GetValue("Statistics","Url");
		}
		return LoginProgressStatisticsURL;
	}		
	
	public string ErrorReportURL
	{
		get
		{
			return GetValue("ErrorReport", "Url");
		}
	}
	
	public string GetVersion()
	{
		if (version == string.Empty)
		{	
			version = ConfigManager.instance.GetValue("Server","Version");
			// Null is turned back into string.Empty, so a missing version is looked up again on
			// every call.
			if (version == null)
			{
				version = string.Empty;
			}
		}
		return version;
	}
	
	public int GetServerAreaID()
	{
		// -1 means not read yet. A missing value caches 0, and a non-numeric value makes int.Parse
		// throw, leaving the field at -1.
		if (serverAreaId == -1)
		{	
			string value = ConfigManager.instance.GetValue("ServerAreaID","Url");
			if (value == null)
			{
				serverAreaId = 0;
			}
			else
			{
				serverAreaId = int.Parse(value);
			}
		}
		return serverAreaId;
	}
	
	public int GetTestServerAreaID()
	{
		return getAreaID ("TestServerAreaID");
	}
	
	public int GetBestServerAreaID()
	{
		return getAreaID ("BestServerAreaID");
	}
	
	private int getAreaID(string key)
	{
		string value = ConfigManager.instance.GetValue(key,"Url");
		// Not cached: a missing key gives -1 on every call, unlike GetServerAreaID, which gives 0.
		return value != null ? int.Parse(value) : -1;
	}
	
	public string GetResVersion()
	{
		if (resVersion == string.Empty)
		{	
			resVersion = ConfigManager.instance.GetValue("Server","ResVersion");
			if (resVersion == null)
			{
				resVersion = string.Empty;
			}
		}
		return resVersion;
	}
	
	public string GetLoginIPAllowanceCheckURL()
	{
		if (LoginIPAllowanceCheckURL == string.Empty)
		{
			LoginIPAllowanceCheckURL = ConfigManager.instance.GetValue("IPAllowance","Url");
		}
		return LoginIPAllowanceCheckURL;
	}
}
