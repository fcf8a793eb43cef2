/*
 * Runs the account-server stage of startup as a chain of state events, sending a loading
 * notification with a rising value at each step. OnInit sends the first progress update,
 * initializes the socket, saves the optional login request and listens for socket connect and
 * close. A coroutine then fires PROTOCOL_INIT, which leads to CONNECT_SERVER, a DNS lookup and
 * CONNECT_SERVER_EX, which opens the socket. On connect, AccountLoginModule is entered and the
 * server list requested; GetResourceSuc and FinishLogin follow, and OnLastStep either shows local
 * login or sends the saved request as CenterAccountLogin. Every failure branch shows a restart
 * panel whose close action returns to SdkState.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using PrireLin;
using PrireLin.Managers;
using PrireLin.Managers.Module;
using NetProtocol;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// 登陆状态
/// </summary>
public class AccountState : State
{
    /// <summary>
    /// Event names switched on in OnEvent; a name not matched there reaches the default branch and
    /// is logged as an error.
    /// </summary>
    public const string PROTOCOL_INIT = "PROTOCOL_INIT";
    public const string CONNECT_SERVER = "CONNECT_SERVER";
    public const string CONNECT_SERVER_EX = "CONNECT_SERVER_EX";
    public const string CenterAccountLogin = "CenterAccountLogin";
    public const string VersionInit = "VersionInit";//SdkState那里
    public const string GetServerList = "GetServerList";
    public const string GetResourceSuc = "GetResourceSuc";
    public const string FinishLogin = "FinishLogin";//SdkState那里
    public const string VersionUpdate = "VersionUpdate";
    /// <summary>
    /// When this is null, OnLastStep shows the local-login page instead of sending an account
    /// login.
    /// </summary>
    private CenterAccountLoginReq req = null;
    private bool isVersionInited = false;//这个在SDKState设置
    /// <summary>
    /// Guards PROTOCOL_INIT so ProtocolManager and ErrorLogManager are initialized once per
    /// AccountState instance, even if the event repeats.
    /// </summary>
    private bool isProtocolInited = false;
    private bool hasSettingInited = false;//等于true情况下做特征读取登陆请求初始化

    public AccountState()
        : base()
    {
    }

    /// <summary>
    /// onInit
    /// </summary>
    protected override void OnInit(params object[] eventParams)
    {
        // 0.1 is the first of the values sent along the success path: 0.1, 0.15, 0.18, 0.2, 0.21,
        // 0.25, 0.3, 0.35, 0.4, 0.5, 0.7 and finally 1.
        LoadingData data = new LoadingData();
        data.loadingValue = 0.1f;
        data.desc = "初始化协议";
        data.isShowDesc = true;
        Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC",data);
        //----------------------加载进度1-----------------------------
        StartCoroutine(Init2());
        // Init2, started just above, yields a frame and then waits 0.5 s, so this socket setup,
        // the saved request and the listeners are all in place before PROTOCOL_INIT fires.
        SocketManager.instance.Init();
        // eventParams[0] is read unconditionally, so OnInit needs at least one parameter, which
        // may be null.
        req = eventParams[0] as CenterAccountLoginReq;
        RegisterEvent();
    }

    /// <summary>
    /// Delays the first protocol step by one frame plus 0.5 s, restarts the background music, then
    /// fires PROTOCOL_INIT.
    /// </summary>
    IEnumerator Init2()
    {
        yield return null;
        //0.5秒后播BGM
        yield return new WaitForSeconds(0.5f);
        MusicManager.instance.StopMusic(string.Empty);
        MusicManager.instance.PlayMusic("mic_bj_denglu", 0, 0.5f);
        TriggerEvent(PROTOCOL_INIT);
    }
    /// <summary>
    /// onDispose
    /// </summary>
    protected override void OnDispose()
    {
        // Detaches the socket listeners and the response handler that the CenterAccountLogin case
        // attaches for protocol 10011.
        RemoveEvent();
        ProtocolManager.instance.RemoveProtocolListener(10011, _OnGetCenterAccountLoginResp);
    }


    #region 注册监听
    /// <summary>
    /// 注册监听
    /// </summary>
    private void RegisterEvent()
    {
        EventManager.instance.AddEventListener(SocketManager.instance, SocketManager.SOCKET_CONNECT, _OnConnectAccountServer, false, false);
        EventManager.instance.AddEventListener(SocketManager.instance, SocketManager.SOCKET_CLOSE, _OnSocketClose, false, false);
    }

    /// <summary>
    /// 移除监听
    /// </summary>
    private void RemoveEvent()
    {
        EventManager.instance.RemoveEventListener(SocketManager.instance, SocketManager.SOCKET_CLOSE, _OnSocketClose);
        EventManager.instance.RemoveEventListener(SocketManager.instance, SocketManager.SOCKET_CONNECT, _OnConnectAccountServer);
    }
    #endregion

    private void _OnSocketClose(params System.Object[] args)
    {
        // With both socket listeners gone, later connect or close events are ignored by this
        // state; the panel's close action restarts from SdkState.
        RemoveEvent();
        //关闭按钮事件
        Action<ClosePanel> action = delegate (ClosePanel e) {
            e.Close();
            //跳转到SDKState
            StateMachine.Instance.Init<SdkState>();
        };
        EventManager.instance.DispatchEvent(SocketManager.instance, SocketManager.DISCONNECT_SHOW_PANEL, ClosePanel.CloseType.RestartTips, "帐号服连接失败", action);
    }

    #region 连接帐号服成功
    /// <summary>
    /// 连接帐号服成功
    /// </summary>
    private void _OnConnectAccountServer(params System.Object[] args)
    {
        // Removed before doing any work, so a repeated SOCKET_CONNECT does not enter
        // AccountLoginModule a second time.
        EventManager.instance.RemoveEventListener(SocketManager.instance, SocketManager.SOCKET_CONNECT, _OnConnectAccountServer);
        LoadingData data = new LoadingData();
        data.loadingValue = 0.25f;
        data.desc = "连接账号服成功";
        data.isShowDesc = true;
        Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", data);
        //----------------------加载进度2-----------------------------
        ModuleManager.instance.GotoModule(typeof(AccountLoginModule), null, delegate
        {
            // This callback is passed to GotoModule for AccountLoginModule, whose _Start registers
            // the mediator that later notes such as ACCOUNTLOGIN_LOCAL_LOGIN depend on.
            if (!hasSettingInited)
            {
                hasSettingInited = true;
            }
            // Reuses the data object from the connect update, overwriting 0.25 with 0.3.
            data.loadingValue = 0.3f;
            data.desc = "获取服务器资源";
            data.isShowDesc = true;
            Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", data);
            //----------------------加载进度3-----------------------------
            TriggerEvent(GetServerList);
            StartCoroutine(LoadText());
        });
    }
    #endregion

    /// <summary>
    /// 协议初始化
    /// </summary>
    IEnumerator ProtocolInit()
    {
        yield return null;
    }

    /// <summary>
    /// 事件
    /// </summary>
    protected override IEventResult OnEvent(string eventName, params System.Object[] eventParams)
    {
        // Each case sends its loading update and then, where there is one, triggers the next
        // event; the method always returns null.
        switch (eventName)
        {
            case PROTOCOL_INIT:
                if (!isProtocolInited)
                {
                    ProtocolManager.instance.Init(Assembly.GetExecutingAssembly());
                    ErrorLogManager.instance.Init();
                    isProtocolInited = true;
                }
                LoadingData   data2 = new LoadingData();
                data2.loadingValue = 0.15f;
                data2.desc = "初始化协议成功";
                data2.isShowDesc = true;
                Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", data2);
                // Moves on to CONNECT_SERVER whether or not initialization ran during this event.
                TriggerEvent(CONNECT_SERVER);
                break;
            case CONNECT_SERVER:
                LoadingData data3 = new LoadingData();
                data3.loadingValue = 0.18f;
                data3.desc = "解析DNS";
                data3.isShowDesc = true;
                Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", data3);
                // The host comes from the Server section of the config, and DnsComplete receives
                // the lookup result.
                string host = ConfigManager.instance.GetValue("Server", "ServerName");
                DaltaVo.Log("获取主机:"+host,string.Empty);
                NetUtil.GetIPByDns(host, DnsComplete);
                break;
            case CONNECT_SERVER_EX:
                // Expects eventParams as a string ip and an int port, as DnsComplete supplies
                // them; the direct casts throw on other types.
                string ip = (string)eventParams[0];
                int port = (int)eventParams[1];
                DaltaVo.Log("连接:" + ip + "," + port,string.Empty);
                LoadingData data4 = new LoadingData();
                data4.loadingValue = 0.21f;
                data4.desc = "连接帐号服";
                data4.isShowDesc = true;
                Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", data4);
                //----------------------加载进度1.5-----------------------------
                SocketManager.instance.Connect(ip, port);
                break;
            case GetServerList:
                // Only starts ServerInfoManager; no further event is triggered from this case.
                ServerInfoManager.instance.Init();
                break;
            case GetResourceSuc:
                // One LoadingData is sent twice, first at 0.35 and then at 0.4 with new text,
                // before FinishLogin.
                LoadingData data5 = new LoadingData();
                data5.loadingValue = 0.35f;
                data5.desc = "获取服务器资源成功";
                data5.isShowDesc = true;
                Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", data5);
                data5.loadingValue = 0.4f;
                data5.desc = "资源版本初始化";
                data5.isShowDesc = true;
                Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", data5);
                TriggerEvent(FinishLogin);

                break;
            case VersionUpdate:
                // Closes the loading screen and asks AccountLoginMediator for the update page; its
                // backAction resumes the chain by raising GetResourceSuc through the state
                // machine.
                Facade.Instance.SendNotification("LOADING_CLOSE_LOAD");
                VersionUpdateParam param = new VersionUpdateParam();                
                param.serverInfo = eventParams[0] as ServerInfo;
                param.backAction = delegate(VersionUpdateParam versionParam)
                {
                    StateMachine.Instance.Event(GetResourceSuc);
                };
                Facade.Instance.SendNotification(AccountLoginNotes.ACCOUNTLOGIN_NEED_VERSION_UP, param);
                break;
            case CenterAccountLogin:
                LoadingData data6 = new LoadingData();
                data6.loadingValue = 0.7f;
                data6.desc = "登录帐号服";
                data6.isShowDesc = true;
                Facade.Instance.SendNotification("LOADING_START_LOAD", data6);
                //----------------------加载进度5-----------------------------
                CenterAccountLoginReq req = eventParams[0] as CenterAccountLoginReq;
                // The listener is added on every CenterAccountLogin event (a repeat adds no second
                // handler) and removed when the state is disposed.
                ProtocolManager.instance.AddProtocolListener(10011, _OnGetCenterAccountLoginResp);
                // Sent after the listener is attached, so the reply has a handler when it arrives;
                // the local req shadows the field and holds the request passed from OnLastStep.
                ProtocolManager.instance.SendMessage(10011, req);
                break;
            // Accepted without action, so this name does not reach the error log.
            case VersionInit:
                break;
            case FinishLogin:
                LoadingData data7 = new LoadingData();
                data7.loadingValue = 0.5f;
                data7.desc = "资源版本初始化成功";
                data7.isShowDesc = true;
                // OnLastStep runs only when the loading screen invokes onComplete for the 0.5
                // update.
                data7.onComplete = delegate
                {
                    OnLastStep();
                };
                Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", data7);
                break;
            default:
                // Unknown names are logged rather than thrown, and the method still returns null.
                DaltaVo.LogError("no event:" + eventName + ",self:" + this.GetType().Name,string.Empty);
                break;
        }
        return null;
    }

    
    IEnumerator CheckVersion()
    {
        yield return 0;
        yield return new WaitForSeconds(3);
        //3秒内没进来代表出错了
        if (!VersionManager.instance.IsVersionPrepared)
        {
            //打开错误提示面板--3s没初始化
            EventManager.instance.RemoveEventListener(VersionManager.instance, VersionManager.VERSION_PREPARE_COMPLETE, _OnVersionPrepareComplete);
            //关闭按钮事件
            Action<ClosePanel> action =delegate(ClosePanel e) {
                e.Close();
                //跳转到SDKState
                StateMachine.Instance.Init<SdkState>();
            };
            EventManager.instance.DispatchEvent(SocketManager.instance, SocketManager.DISCONNECT_SHOW_PANEL, ClosePanel.CloseType.RestartTips, "获取资源失败", action);
        }
    }

    private void DnsComplete(int flag,string host)
    {
        LoadingData data2 = new LoadingData();
        // Only flag 1 counts as failure; any other value is treated as success, and host is then
        // passed on as the ip for CONNECT_SERVER_EX.
        if(flag == 1)
        {
            //解析DNS失败
            data2.loadingValue = 0.21f;
            data2.desc = "解析DNS失败";
            data2.isShowDesc = true;
            Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC",data2);
            //关闭按钮事件
            Action<ClosePanel> action = delegate(ClosePanel e) {
                e.Close();
                //跳转到SDKState
                StateMachine.Instance.Init<SdkState>();
            };
            EventManager.instance.DispatchEvent(SocketManager.instance, SocketManager.DISCONNECT_SHOW_PANEL, ClosePanel.CloseType.RestartTips, "解析DNS失败", action);
            return;
        }
        data2.loadingValue = 0.2f;
        data2.desc = "解析DNS成功";
        data2.isShowDesc = true;
        data2.onComplete = delegate
        {
            // The port is read and parsed only when onComplete runs; a non-numeric config value
            // makes int.Parse throw a FormatException.
            TriggerEvent(CONNECT_SERVER_EX,host,int.Parse(ConfigManager.instance.GetValue("Server", "ServerPort")));
        };
        Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", data2);
    }
    /// <summary>
    /// 获取帐号登录回应
    /// </summary>
    private void _OnGetCenterAccountLoginResp(params object[] args)
    {
        // Whatever the result, the method ends by storing resp.account as
        // SettingManager.tempAccountName, so the name is kept even after a failed login.
        LoadingData data = new LoadingData();
        data.loadingValue = 1f;
        data.isShowDesc = true;
        CenterAccountLoginResp resp = args[1] as CenterAccountLoginResp;
        // Here result 0 means success, while AccountLoginMediator.OnLoginDone treats 1 as success
        // for a different response type.
        if (resp.result == 0)
        {
			// Stores the response and its greeting in ServerInfoManager for later steps.
			ServerInfoManager.instance.accountLoginInfo = resp;
            ServerInfoManager.instance.platformnotice = resp.greeting;
            ServerInfoManager.instance.accountLoginInfo.ticket = resp.ticket;
			
            data.desc = "登录帐号服成功";
            // When loading reports completion: open the SDK float window, close loading, show the
            // greeting through ACCOUNTLOGIN_SHOW_PLATFORM_NOTICE, then change to PreGameState.
            data.onComplete = delegate
           {
               //sdk浮窗打开
               SDKInterface<SDK>.Instance.OpenFloatWindow();
               Facade.Instance.SendNotification("LOADING_CLOSE_LOAD");
               string tempNotice = resp.greeting;
               Facade.Instance.SendNotification(AccountLoginNotes.ACCOUNTLOGIN_SHOW_PLATFORM_NOTICE, tempNotice);
               ChangeState<PreGameState>();
           };
            // Started on ZALMERIOBaseEngine.instance rather than through this state's
            // StartCoroutine, before the final loading update is sent.
            ZALMERIOBaseEngine.instance.StartCoroutine(NolifyMS(resp));
           
            Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", data);
        }
        else
        {
            //帐号登录失败
            data.desc = "登录帐号服失败";
            Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", data);
            //关闭按钮事件
            Action<ClosePanel> action = delegate(ClosePanel e) {
                e.Close();
                //跳转到SDKState
                StateMachine.Instance.Init<SdkState>();
            };
            EventManager.instance.DispatchEvent(SocketManager.instance, SocketManager.DISCONNECT_SHOW_PANEL, ClosePanel.CloseType.RestartTips, "登录帐号服失败", action);
        }
        //这样做是因为下次可以直接用该账号登陆，但是这样会出现本地账号问题，首次登陆在TextInput那边没有监听到此情况
        SettingManager.instance.tempAccountName = resp.account;
    }

    /// <summary>
    /// 通知MS的代码
    /// </summary>
    IEnumerator NolifyMS(CenterAccountLoginResp resp)
    {
        // Appends a query starting with "?" to the configured Url, so that Url must carry no query
        // of its own; every value is URL-escaped as UTF-8 except the fixed game value, for example
        // Url?user=a&plat=p&game=bz&phoneType=m&phoneSign=d.
        string url = ConfigManager.instance.GetValue("NolifyInfo", "Url");
        string urlParam = string.Empty;
        urlParam += "?user=" + WWW.EscapeURL(resp.account, Encoding.UTF8);        
        urlParam += "&plat=" + WWW.EscapeURL(ConfigManager.instance.GetValue("SDK", "Platform"), Encoding.UTF8);
        //添加游戏类型
        urlParam += "&game=" + "bz";
        urlParam += "&phoneType=" + WWW.EscapeURL(SDKManager.instance.SDKAppState.GetDeviceModule(), Encoding.UTF8);
        urlParam += "&phoneSign=" + WWW.EscapeURL(SDKManager.instance.SDKAppState.GetDeviceID(), Encoding.UTF8);
        url += urlParam;
        DaltaVo.LogError("NolifyMS:" + url,string.Empty);
        WWW msReq = new WWW(url);
        yield return msReq;
        // The only handling of the response is logging msReq.error.
        DaltaVo.LogError(msReq.error,string.Empty);
    }
    private void _OnVersionPrepareComplete(params object[] args)
    {
        LoadingData data = new LoadingData();
        data.loadingValue = 0.6f;
        data.desc = "获取服务器版本成功";
        Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", data);
        EventManager.instance.RemoveEventListener(VersionManager.instance, VersionManager.VERSION_PREPARE_COMPLETE, _OnVersionPrepareComplete);
        TriggerEvent(FinishLogin);
    }

    /// <summary>
    /// Waits two frames, since yield null and yield 0 each wait one, then loads the "ot" TextAsset
    /// from Resources and gives its text to OTManager.
    /// </summary>
    IEnumerator LoadText()
    {
        yield return null;
        yield return 0;
        OTManager.instance.AddOT((Resources.Load("ot") as TextAsset).text);
        
    }
    private void OnLastStep()
    {
        // Without a saved request, close loading and show local login; otherwise the request goes
        // through the CenterAccountLogin case.
        if (req == null)
        {
            showServerSelectList();
            return;
        }
        DaltaVo.LogError("OnLastStep2",string.Empty);
        TriggerEvent(CenterAccountLogin, req);
        DaltaVo.LogError("OnLastStep21",string.Empty);
    }

    private void showServerSelectList()
    {
        // Closes loading before sending ACCOUNTLOGIN_LOCAL_LOGIN, which AccountLoginMediator
        // handles in LocalLogin.
        Facade.Instance.SendNotification("LOADING_CLOSE_LOAD");
        Facade.Instance.SendNotification(AccountLoginNotes.ACCOUNTLOGIN_LOCAL_LOGIN);
    }
}
