using System;
using System.Collections;
using PrireLin;
using PrireLin.Managers;
using PureMVC.Patterns;

/// <summary>
/// The state the game starts in: the platform SDK's sign-in, then the version init, then
/// AccountState with the account login request built from the sign-in (null when the SDK gave no
/// account, so the login screen asks for one).
/// Parameters: the module to show meanwhile (InitializeModule when none is given) and an optional
/// Action run once the state is entered (a sign-in replayed by an SDK).
/// </summary>
public class SdkState : State
{
    public const string SDK_INIT = "SDK_INIT";
    public const string SDK_INIT_EX = "SDK_INIT_EX";
    public const string SDK_LOGIN_COMPLETE = "SDK_LOGIN_COMPLETE";

    /// <summary>
    /// Set by SDK_INIT_EX: the SDK has signed in by itself, so the login window is not opened.
    /// </summary>
    private bool isSdkInitedEx = false;
    private NetProtocol.CenterAccountLoginReq req = null;

    protected override void OnInit(params object[] eventParams)
    {
        isSdkInitedEx = false;
        req = null;
        LoadingData data = new LoadingData();
        data.loadingValue = 0f;
        data.desc = "SDK初始化";
        data.isShowDesc = true;
        Facade.Instance.SendNotification("LOADING_START_LOAD", data);
        EventManager.instance.AddEventListener(EventManager.instance, SDKManager.LOGIN_COMPLETE, _OnSdkLoginComplete);
        Type moduleType = eventParams.Length > 0 ? eventParams[0] as Type : null;
        if (moduleType == null)
        {
            // InitializeModule takes false: the account login module is gone to after the socket
            // connects (AccountState), not by it.
            ModuleManager.instance.GotoModule(typeof(InitializeModule), false);
        }
        else
        {
            ModuleManager.instance.GotoModule(moduleType);
        }
        StartCoroutine(OpenLogin());
        foreach (object param in eventParams)
        {
            Action action = param as Action;
            if (action != null)
            {
                action();
            }
        }
    }

    IEnumerator OpenLogin()
    {
        yield return null;
        if (StateMachine.Instance.currentState == this)
        {
            TriggerEvent(SDK_INIT);
        }
    }

    protected override void OnDispose()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, SDKManager.LOGIN_COMPLETE, _OnSdkLoginComplete);
    }

    private void _OnSdkLoginComplete(params object[] args)
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, SDKManager.LOGIN_COMPLETE, _OnSdkLoginComplete);
        TriggerEvent(SDK_LOGIN_COMPLETE, args.Length > 0 ? args[0] : null);
    }

    protected override IEventResult OnEvent(string eventName, params object[] eventParams)
    {
        switch (eventName)
        {
            case SDK_INIT_EX:
                isSdkInitedEx = true;
                return null;
            case SDK_INIT:
                if (!isSdkInitedEx)
                {
                    ManagerTemplate<SDKManager>.instance.GetLoginInfo();
                }
                return null;
            case SDK_LOGIN_COMPLETE:
                {
                    GameConfig.nIsGameBegin = true;
                    SDKManager.SDKLoginInfo info = eventParams[0] as SDKManager.SDKLoginInfo;
                    if (info != null)
                    {
                        req = new NetProtocol.CenterAccountLoginReq();
                        req.account_name = info.userName;
                        req.password = info.userName;
                        req.login_key = info.loginKey;
                        req.platform = ManagerTemplate<ConfigManager>.instance.GetValue("SDK", "Platform");
                        req.agent_id = info.agentID;
                        SettingManager.instance.accountData.LocalAccount = info.userName;
                    }
                    TriggerEvent(AccountState.VersionInit);
                    return null;
                }
            case AccountState.VersionInit:
                {
                    // The resource host and version come from the settings read at start.
                    ZALMERIOBaseEngine.HOST = ManagerTemplate<ConfigManager>.instance.GetResURL();
                    VersionManager.OriginalVersion = (ZALMERIOBaseEngine.instance as Engine).ResConfigVersion;
                    LoadingData data = new LoadingData();
                    data.loadingValue = 0.05f;
                    data.desc = "资源版本初始化";
                    data.isShowDesc = true;
                    Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", data);
                    return EventResult<AccountState>.Create(req);
                }
            default:
                break;
        }
        DaltaVo.LogError("no event:" + eventName + ",self:" + GetType().Name);
        return null;
    }
}
