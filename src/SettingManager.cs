/*
 * Holds client settings in one shared instance. Init seeds the party auto-accept preferences,
 * initializes sound and auto-attack defaults, fetches a LocalDataManager, and subscribes to role
 * creation. The quick-login methods all dereference localDataManager, so Init must run before any
 * of them. tempAccountName is the shared key between them: SaveLastAccount discards stored
 * quick-login data when the account changes, and LastServerRole returns a role only when both
 * account and server match.
 */
using UnityEngine;
using PrireLin;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Config;
using System.Text;
using NetProtocol;
using PrireLin.Managers;
using PureMVC.Core;
using System;

public class SettingManager
{
    public const string SET_PARTY_AUTOACCEPTINVITE = "SET_PARTY_AUTOACCEPTINVITE";
    public const string SET_PARTY_AUTOACCEPTAPPLY = "SET_PARTY_AUTOACCEPTAPPLY";
    public const string SET_LOCAL_ACCOUNT = "SET_PARTY_AUTOACCEPTAPPLY";

    public LocalDataManager localDataManager;

    #region 大组件的信息
    public AccountSettingData accountData = new AccountSettingData();
    public UISettingData uisettingData = new UISettingData();
    public AutoAtkSettingData autoAtkData = new AutoAtkSettingData();
    public SoundSettingData soundData = new SoundSettingData();
    #endregion

    /// <summary> 是否是快速登陆 </summary>
    public bool isQuickLogin = false;
  
    /// <summary> 选服完成 </summary>
    public bool isBackSelectServer = false;

    /// <summary> 读条当前值 </summary>
    public float loadingcurvalue = 0.0f;


#region 初始化
    /// <summary>
    /// The static initializer runs the constructor while _instance is still null, so that first
    /// construction passes; any later new SettingManager() throws, which leaves instance as the
    /// only object.
    /// </summary>
    private static SettingManager _instance = new SettingManager();
    public SettingManager()
    {
        if (_instance != null)
        {
            throw new UnityException("Error: Please use instance to get SettingManager.");
        }
    }

    public static string _version = string.Empty;

    public static string Version 
    {
        get
        {
            // An empty cached value counts as not yet read, so the getter rereads the "version"
            // key on each call until a non-empty value is stored.
            if(_version == string.Empty && PlayerPrefs.HasKey("version"))
                _version = PlayerPrefs.GetString("version");
            
            return _version; 
        }
        set
        {
            PlayerPrefs.SetString("version",value);
            _version = value;
        }
    }

    public static SettingManager instance
    {
        get
        {
            return _instance;
        }
    }
    public string tempAccountName = string.Empty;

    public void Init() 
    {
        // A missing key defaults to 1, while an existing player choice is kept.
        if (!PlayerPrefs.HasKey(SET_PARTY_AUTOACCEPTINVITE))
        {
            PlayerPrefs.SetInt(SET_PARTY_AUTOACCEPTINVITE, 1);
        }

        if (!PlayerPrefs.HasKey(SET_PARTY_AUTOACCEPTAPPLY))
        {
            PlayerPrefs.SetInt(SET_PARTY_AUTOACCEPTAPPLY, 1);
        }

       
        soundData.Init();        
        // CheckToInit writes auto-attack defaults only when they were never stored, so a returning
        // player's values survive startup.
        autoAtkData.CheckToInit();//处理新手（没砍过怪登陆过） 功能默认值初始化

        localDataManager = Pool.GetComponent<LocalDataManager>(ZALMERIOBaseEngine.instance);
        instance.localDataManager.Init();
        // After role creation, OnInitSetting runs autoAtkData.Init, which overwrites every
        // auto-attack key, unlike the guarded CheckToInit above.
        EventManager.instance.AddEventListener(EventManager.instance, "CREAT_ROLE_SUC", OnInitSetting);
    }
    
    private void OnInitSetting(params object[] args)
    {
        soundData.Init();        
        autoAtkData.Init();
    }

    /// <summary>
    /// This sets the value in memory only; nothing here saves it.
    /// </summary>
    public void SetLastLoginServer(NetProtocol.ServerInfo info)
    {
        localDataManager.localdata.quicklogindata.server = info;
    }

    public void SetLastLoginRole(NetProtocol.RoleSnapshot role)
    {
        localDataManager.localdata.quicklogindata.role = role;
    }

    /// <summary>
    /// When tempAccountName differs from the stored account, the whole quick-login record, server
    /// and role included, is replaced by an empty one for the new account; the same account keeps
    /// its record.
    /// </summary>
    public void SaveLastAccount()
    {
        if (localDataManager.localdata.quicklogindata.accountname != tempAccountName)
        {
            localDataManager.localdata.quicklogindata = new QuickLoginData();
            localDataManager.localdata.quicklogindata.accountname = tempAccountName;
        }
    }

    /// <summary>
    /// Local data is loaded on first use. For example, with stored server_id 5 and account "a",
    /// asking for server 5 while tempAccountName is "a" returns the role, and asking for server 6
    /// returns null.
    /// </summary>
    public NetProtocol.RoleSnapshot LastServerRole(NetProtocol.ServerInfo info)
    {
        if(!instance.localDataManager.IsLoadedData)
        instance.localDataManager.Load();

        if (localDataManager.localdata.quicklogindata != null && localDataManager.localdata.quicklogindata.server != null && localDataManager.localdata.quicklogindata.server.server_id == info.server_id && localDataManager.localdata.quicklogindata.accountname ==tempAccountName)
        {
            return localDataManager.localdata.quicklogindata.role;
        }

        return null;
    }
#endregion
}
