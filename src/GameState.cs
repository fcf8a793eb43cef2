/*
 * Drives the client from picking a game server to having player data ready, as a chain of state
 * events. ConnectGameServer resolves the host by DNS, and ConnectGameServerEx opens the socket.
 * The socket-connect handler then fires either LoginGameServer or ReConnect, depending on
 * connectGameServerType. Login and enter replies arrive through protocol listeners that remove
 * themselves and trigger the next event, ending in LoginComplete, which loads data and then
 * requests player info. GetPlayerInfoSuc hands over to SceneState once the loading bar completes,
 * while lastInfo, connectGameServerType and the two connection flags are shared across these
 * callbacks and reset by ReleaseSocketEvent.
 */
using UnityEngine;
using PureMVC.Patterns;
using NetProtocol;
using PrireLin.Managers;

public class GameState : State
{
    /// <summary>
    /// Chosen when ConnectGameServer fires; it decides whether a connected socket leads to
    /// LoginGameServer or ReConnect, whether a quick login may skip role selection, and which path
    /// a socket close takes.
    /// </summary>
    public enum ConnectGameServerType
    {
        Normal,
        Quick,
        Reconnect
    }

    public const string SpecialPlatform_LJ = "lj";
    public const string SpecialPlatform_LJ_JY = "lj_jy";

    public const string ConnectGameServer = "ConnectGameServer";
    public const string ConnectGameServerEx = "ConnectGameServerEx";
    public const string LoginGameServer = "LoginGameServer";
    public const string LoginComplete = "LoginComplete";
    public const string LoginEnter = "LoginEnter";
    public const string CreateRole = "CreateRole";
    public const string ReConnect = "ReConnect";
    public const string GetPlayerInfoSuc = "GetPlayerInfoSuc";
    public const string SwitchAccount = "SwitchAccount";

    private ConnectGameServerType connectGameServerType;
    /// <summary>
    /// Server chosen by the last ConnectGameServer; its ip, port, resource_version and identity are
    /// used by later steps, so it must be set before DnsComplete and LoginComplete run.
    /// </summary>
    private ServerInfo lastInfo;
    /// <summary>
    /// Set when a connect starts and cleared on a successful socket connect or by
    /// ReleaseSocketEvent.
    /// </summary>
    private bool isConnecting;
    /// <summary>
    /// True only between a successful socket connect and the next release; _OnSocketClose reads it
    /// to tell a dropped session from a connect that never succeeded.
    /// </summary>
    private bool isConnected;

    public GameState()
    {
        
    }

    protected override void OnInit(object[] eventParams)
    {
        
    }

    protected override void OnDispose()
    {
        // Clears both flags and detaches the three socket listeners, so socket callbacks no longer
        // reach this state after it is disposed.
        ReleaseSocketEvent();
    }

    protected override IEventResult OnEvent(string eventName, object[] eventParams)
    {
        DaltaVo.LogError("GameState  OnEvent: "+eventName);
        switch (eventName)
        {
            case ConnectGameServer:
                {
                    //正在连接状态不响应
                    if (isConnecting)
                        return null;

                    isConnecting = true;

                    // The first parameter must be a ServerInfo; an optional second one is cast to
                    // ConnectGameServerType, e.g. PreGameState passes (svrInfo, Reconnect), while
                    // a single parameter means Normal.
                    lastInfo = eventParams[0] as ServerInfo;
                    if (eventParams.Length == 1)
                    {
                        connectGameServerType = ConnectGameServerType.Normal;
                    }
                    else
                    {
                        connectGameServerType = (ConnectGameServerType)eventParams[1];
                    }

                    //先dns解析
                    DaltaVo.Log("获取游戏服主机:" + lastInfo.ip);
                    // DnsComplete continues the chain asynchronously; meanwhile the chosen server
                    // is stored as the account's last login server and saved at once.
                    NetUtil.GetIPByDns(lastInfo.ip, DnsComplete);
					SettingManager.instance.accountData.loginServer(lastInfo);
					SettingManager.instance.SaveLastAccount();
                    return null;
                }
            case ConnectGameServerEx:
                {
                    string ip = (string)eventParams[0];
                    int port = (int)eventParams[1];
                    DaltaVo.Log("连接游戏服:" + ip + ":" + port);
                    // The listeners are attached after Connect is started; ReleaseSocketEvent
                    // detaches all three together, while a successful connect detaches only
                    // SOCKET_CONNECT, so close and error keep being watched.
                    SocketManager.instance.Connect(ip, port);

                    EventManager.instance.AddEventListener(SocketManager.instance, "SOCKET_CONNECT", _OnConnectSocket);//连接成功
                    EventManager.instance.AddEventListener(SocketManager.instance, "SOCKET_CLOSE", _OnSocketClose);//关闭
                    EventManager.instance.AddEventListener(SocketManager.instance, "SOCKET_ERROR", _OnSocketError);//错误
                    return null;
                }
            case LoginGameServer:                
                {
                    AccountLoginReq req = new AccountLoginReq();
                    req.account_name = ServerInfoManager.instance.accountLoginInfo.account;
                    req.login_type = 1;
                    // Platform resolution: the configured value is used, the two special platform
                    // codes are replaced by the SDK's LjPlat, and any iOS type other than Null
                    // overrides both, so an iOS build always sends getIosTypeStr().
                    req.platform = ManagerTemplate<ConfigManager>.instance.GetValue("SDK", "Platform");
                    if (req.platform == SpecialPlatform_LJ || req.platform == SpecialPlatform_LJ_JY)
                    {
                        req.platform = ManagerTemplate<SDKManager>.instance.LjPlat;
                    }
                    Engine engine = PrireLin.ZALMERIOBaseEngine.instance as Engine;
                    if (engine.getIosType() != IOSType.Null)
                    {
                        req.platform = engine.getIosTypeStr();
                    }
                    req.agent_id = ManagerTemplate<ConfigManager>.instance.GetValue("Agent", "AgentID");
                    req.ticket = ServerInfoManager.instance.accountLoginInfo.ticket;
                    // server_no comes from the last server saved in ConnectGameServer, so that
                    // step must have run first.
                    req.server_no = SettingManager.instance.accountData.lastServerInfo.server_id;
                    // The request is sent before the reply listener is added; _OnAccountLogined
                    // removes the listener on its first call, so each LoginGameServer handles one
                    // reply.
                    ProtocolManager.instance.SendMessage((int)ProtocolHead.AccountLoginReq, req);

                    ProtocolManager.instance.AddProtocolListener((int)ProtocolHead.AccountLoginResp, _OnAccountLogined);
                    return null;
                }
            case LoginEnter:
                {
					#region call c sharp code 
					{
						var loadingData = new LoadingData();
						loadingData.desc = "登录角色";
						Facade.Instance.SendNotification("LOADING_START_LOAD", loadingData);
					}
					#endregion
                    // The enter-reply listener is attached before the request is sent; the
                    // caller's AccountEnterReq is reused, with only its device field overwritten.
                    ProtocolManager.instance.AddProtocolListener((int)ProtocolHead.AccountEnterResp, _OnEnterComp);
                    AccountEnterReq req = eventParams[0] as AccountEnterReq;
                    req.device = ManagerTemplate<SDKManager>.instance.GetDeviceID();
                    SocketManager.instance.SendMessage((int)ProtocolHead.AccountEnterReq, req);
                    return null;
                }
            case LoginComplete:
                {
                    var loadingData = new LoadingData();
                    loadingData.desc = "登录角色成功";
                    loadingData.loadingValue = 0.05f;
                    Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", loadingData);
                    
                    // LoginComplete is reached from _OnEnterComp; both DataManager callbacks are
                    // wired before Init and StartDataLoad, so success continues in
                    // InitGameManagers and failure in OnLoadDataError.
                    EventManager.instance.DispatchEvent(EventManager.instance, "GAME_LOGINED");

                    //加载数据
                    ManagerTemplate<DataManager>.instance.LoadDataComplete = InitGameManagers;
                    ManagerTemplate<DataManager>.instance.LoadDataError = OnLoadDataError;

					#region call c sharp code 
					loadingData.desc = "数据初始化";
					loadingData.loadingValue = 0.1F;
					Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", loadingData);
					#endregion
                    ManagerTemplate<DataManager>.instance.Init();
                    // Data is loaded for the resource version of lastInfo, and the same server is
                    // recorded on PlayerManager, where GetPlayerInfoSuc and PreGameState's
                    // reconnect read it.
                    ManagerTemplate<DataManager>.instance.StartDataLoad(lastInfo.resource_version);

                    ManagerTemplate<PlayerManager>.instance.playerServerInfo = lastInfo;
                    return null;
                }
            case CreateRole:
                {
					#region call c sharp code 
					{
						var loadingData = new LoadingData();
						loadingData.loadingValue = 1F;
						Facade.Instance.SendNotification("LOADING_START_LOAD", loadingData);
					}
					#endregion


					// As in LoginEnter, the caller's request object is reused with the device id
					// filled in; the reply is an AccountEnterResp, handled by _OnEnterComp.
					AccountCreateRoleReq req = eventParams[0] as AccountCreateRoleReq;
					req.device = ManagerTemplate<SDKManager>.instance.GetDeviceID();
					ProtocolManager.instance.SendMessage((int)ProtocolHead.AccountCreateRoleReq, req);
					ProtocolManager.instance.AddProtocolListener((int)ProtocolHead.AccountEnterResp, _OnEnterComp);
					return null;
                }
            case ReConnect:
                {
					#region call c sharp code 
					{
						var loadingData = new LoadingData();
						loadingData.loadingValue = 1F;
						Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", loadingData);
					}
					#endregion

                    // Quick re-entry for a Reconnect-typed connection: the user id and account
                    // name come from locally stored quick-login data, and quick_login_key is the
                    // value stored by the last _OnEnterComp.
                    AccountQuickEnterReq req = new AccountQuickEnterReq();
                    LocalDataManager ldm = SettingManager.instance.localDataManager;
                    req.user_id = ldm.localdata.quicklogindata.role.user_id;
                    req.account_name = ldm.localdata.quicklogindata.accountname;
                    req.platform = ManagerTemplate<ConfigManager>.instance.GetValue("SDK", "Platform");
                    req.agent_id = ManagerTemplate<ConfigManager>.instance.GetValue("Agent", "AgentID");
                    req.quick_login_key = SettingManager.instance.accountData.QuickLoginKey;
                    SocketManager.instance.SendMessage((int)ProtocolHead.AccountQuickEnterReq, req);
                    ProtocolManager.instance.AddProtocolListener((int)ProtocolHead.AccountEnterResp, _OnEnterComp);

                    return null;
                }
            case GetPlayerInfoSuc:
                {
					#region call c sharp code 
					{
						var loadingData = new LoadingData();
						loadingData.loadingValue = 0.6F;
						loadingData.desc = "获取玩家信息成功";
						// The switch to SceneState waits for the loading bar to complete; the true
						// argument is read by SceneState.OnInit as its first-load flag.
						loadingData.onComplete = delegate { 
							ChangeState<SceneState>(true); 
						}; 
						Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", loadingData);
					}
					#endregion


                    //汇报游戏角色信息
                    SDKManager.RoleData roleInfo = new SDKManager.RoleData();
                    PlayerAllInfo m = PlayerManager.me;
                    // This local lastInfo hides the field and is read from PlayerManager, which
                    // LoginComplete filled with the same server.
                    ServerInfo lastInfo = ManagerTemplate<PlayerManager>.instance.playerServerInfo;
                    roleInfo.roleID = m.id.ToString();
                    roleInfo.roleName = m.nick_name.ToString();
                    roleInfo.roleLevel = m.lv.ToString();
                    roleInfo.zoneID = lastInfo.server_id.ToString();
                    roleInfo.zoneName = lastInfo.server_name;
                    ManagerTemplate<SDKManager>.instance.SubmitRoleData(roleInfo);
                    return null;
                }
            case SwitchAccount:
                {
                    // While the socket reports it is connecting, the switch is ignored; otherwise
                    // the result names SdkState rather than null.
                    if (SocketManager.instance.IsConnecting)
                        return null;

                    return EventResult<SdkState>.Create();

                }
            default:
                break;
        }
        DaltaVo.LogError("no event:" + eventName + ",self:" + GetType().Name);
        return null;
    }
    //数据初始化失败
    private void OnLoadDataError()
    {
        // The panel's callback closes it and re-inits PreGameState with BackToLogin and 0.1, which
        // PreGameState.OnInit turns into a BackToLogin event delayed by 0.1.
        System.Action<ClosePanel> t = new System.Action<ClosePanel>(e => { e.Close();StateMachine.Instance.Init<PreGameState>("BackToLogin",0.1f); });
        EventManager.instance.DispatchEvent(SocketManager.instance, "DISCONNECT_SHOW_PANEL", ClosePanel.CloseType.RestartTips, "数据初始化失败", t);
    }

    private void DnsComplete(int flag, string host)
    {
        // A flag of 1 shows the error panel and stops the chain; any other value connects to the
        // returned host on lastInfo's port.
        if (flag == 1)
        {
            System.Action<ClosePanel> t = new System.Action<ClosePanel>(e => { e.Close(); });
            EventManager.instance.DispatchEvent(SocketManager.instance, "DISCONNECT_SHOW_PANEL", ClosePanel.CloseType.RestartTips, "DNS解析失败", t);
        }
        else
        {
            TriggerEvent(ConnectGameServerEx, host, lastInfo.port);
        }
    }

    private void ReleaseSocketEvent()
    {
        // Both flags are cleared here, so a caller that needs the old isConnected value must read
        // it first.
        isConnecting = false;
        isConnected = false;
        EventManager.instance.RemoveEventListener(SocketManager.instance, "SOCKET_CONNECT", _OnConnectSocket);
        EventManager.instance.RemoveEventListener(SocketManager.instance, "SOCKET_CLOSE", _OnSocketClose);
        EventManager.instance.RemoveEventListener(SocketManager.instance, "SOCKET_ERROR", _OnSocketError);
    }

    private void _OnConnectSocket(params object[] args)
    {
        isConnecting = false;
        isConnected = true;
        // Only the connect listener is removed; close and error stay attached for the rest of the
        // session.
        EventManager.instance.RemoveEventListener(SocketManager.instance, "SOCKET_CONNECT", _OnConnectSocket);
        if (connectGameServerType == ConnectGameServerType.Reconnect)
            TriggerEvent(ReConnect);
        else
            TriggerEvent(LoginGameServer);
    }

    private void _OnSocketClose(params object[] args)
    {
        // Captured before ReleaseSocketEvent resets the flag.
        bool isConnect = isConnected;
        ReleaseSocketEvent();

        // Reconnect always returns to server selection after a 1 second delay; Normal does so only
        // if a connection had been made and otherwise shows the change-server panel; Quick falls
        // to the default and shows that panel too.
        switch (connectGameServerType)
        {
            case ConnectGameServerType.Reconnect:
                {
                    ModuleManager.instance.GotoModule<AccountLoginModule>();
                    StateMachine.Instance.Init<PreGameState>(PreGameState.ShowSelectServer, 1f);
                }
                break;

            case ConnectGameServerType.Normal:
                {
                    if (isConnect)
                    {
                        ModuleManager.instance.GotoModule<AccountLoginModule>();
                        StateMachine.Instance.Init<PreGameState>(PreGameState.ShowSelectServer, 1f);
                    }
                    else
                    {
                        EventManager.instance.DispatchEvent(SocketManager.instance, "DISCONNECT_SHOW_PANEL", ClosePanel.CloseType.ChangeGameServer);
                    }
                }
                break;

            default:
                EventManager.instance.DispatchEvent(SocketManager.instance, "DISCONNECT_SHOW_PANEL", ClosePanel.CloseType.ChangeGameServer);                
                break;

        }
    }

    private void _OnSocketError(params object[] args)
    {
        // An error releases the listeners and flags without any panel or state change here.
        ReleaseSocketEvent();
    }

    private void _OnAccountLogined(params object[] args)
    {
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolHead.AccountLoginResp, _OnAccountLogined);
        // Protocol handlers read the decoded message from the second argument.
        AccountLoginResp resp = args[1] as AccountLoginResp;
        // Any non-zero result shows the FullServer panel and ends this login.
        if (resp.result != 0)
        {
            EventManager.instance.DispatchEvent(SocketManager.instance, "DISCONNECT_SHOW_PANEL", ClosePanel.CloseType.FullServer);            
            return;
        }

        // A quick login enters directly only if the locally remembered role is in the returned
        // role list; a stored user_id missing from role_list falls through to LoginModule.
        if (connectGameServerType == ConnectGameServerType.Quick)//快速登录
        {
            RoleSnapshot localRole = SettingManager.instance.localDataManager.localdata.quicklogindata.role;
            bool findRole = false;
            for (int i = 0; i < resp.role_list.Length; ++i)
            {
                if (localRole.user_id == resp.role_list[i].user_id)
                {
                    findRole = true;
                    break;
                }
            }

            if (findRole)
            {
                AccountEnterReq req = new AccountEnterReq();
                req.user_id = localRole.user_id;
                req.device = ManagerTemplate<SDKManager>.instance.GetDeviceID();
                TriggerEvent(LoginEnter, req);
                return;
            }
        }
        
        // Reached for non-quick logins and for quick logins whose role was not found; LoginModule
        // receives the whole reply.
        ModuleManager.instance.GotoModule<LoginModule>(resp);
    }

    private void _OnEnterComp(params object[] args)
    {
        //初始化继续
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolHead.AccountEnterResp, _OnEnterComp);
        AccountEnterResp resp = args[1] as AccountEnterResp;

        // The code is broadcast before any branching, and the new quick_login_key is stored
        // whatever the code, for use by a later ReConnect.
        Facade.Instance.SendNotification("ACCOUNT_ENTER_COMP", resp.code);

        SettingManager.instance.accountData.QuickLoginKey = resp.quick_login_key;

        DaltaVo.LogError("_OnEnterComp: "+resp.code);

        // Only codes 101, 102 and 103 advance to LoginComplete; 102 first dispatches
        // CREAT_ROLE_SUC.
        switch (resp.code)
        {
            case 0:
                {
                    break;
                }
            case 1:
                {
                    break;
                }
            case 2:
                {
                    break;
                }
            case 3:
                {
                    break;
                }
            case 4:
                {
                    break;
                }
            case 5:
                {
                    break;
                }
				case 102: {
					EventManager.instance.DispatchEvent(EventManager.instance, "CREAT_ROLE_SUC");
					TriggerEvent(LoginComplete);
					break;
				}
            case 101:
				case 103:
                {
                    TriggerEvent(LoginComplete);
                    break;
                }
            default:
                break;
        }
    }

    private void InitGameManagers()
    {
		// Runs once DataManager reports its data loaded; after the game managers are initialised,
		// the additional modules are set up, the bar moves to 0.5 and player info is requested.
		ManagerTemplate<DataManager>.instance.InitGameManager(delegate () {
			ModuleManager.instance.InitAdditionalModule();
			#region call c sharp code 
			{
				var loadingData = new LoadingData();
				loadingData.desc = "数据初始化成功";
				loadingData.loadingValue = 0.5F;
				Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", loadingData);
			}
			#endregion
			ManagerTemplate<PlayerManager>.instance.getPlayerInfo();
		});
    }
}
