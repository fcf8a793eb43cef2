/*
 * Takes a running game back into the login flow: clearing client state, reconnecting, relogging,
 * returning to server selection and switching role. Events arrive either through OnInit, which can
 * delay them, or directly. Most paths call SystemClear, which resets scene-bound managers,
 * modules, events and pools. Paths that continue into GameState either return an EventResult for
 * it or call Init or ChangeState, and the reconnect path restarts GameState's connection with the
 * Reconnect type.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;
using NetProtocol;
using PrireLin.Managers;


public class PreGameState : State
{
    public const string ShowSelectServer = "ShowSelectServer";
    public const string Reconnect = "Reconnect";
    public const string SelectRole = "SelectRole";
    public const string Relogin = "Relogin";
    public const string BackToLogin = "BackToLogin";
    public const string BackToLogin2 = "BackToLogin2";

	public PreGameState()
	{
	
	}

	/// <summary>
	/// With no parameters nothing happens; one parameter is an event name fired at once; two or
	/// more are a name and a float delay, e.g. ("BackToLogin", 0.1f) fires BackToLogin after 0.1.
	/// </summary>
	protected override void OnInit(params object[] eventParams)
    {
        if (eventParams.Length == 0)
            return;
        if (eventParams.Length == 1)
        {
            TriggerEvent((string)eventParams[0]);
            return;
        }
        string eventName = (string)eventParams[0];
        float delay = (float)eventParams[1];
        DelayTriggerEvent(delay, eventName);
    }

    protected override void OnDispose()
    {
    }

    protected override IEventResult OnEvent(string eventName, params object[] eventParams)
    {
        switch (eventName)
        {
            case ShowSelectServer:
                {
                    ServerInfoManager.instance.InitServerList();

					#region call c sharp code 
					{
						Facade.Instance.SendNotification("ACCOUNTLOGIN_PLAY_TITLE_ANI");
					}
					#endregion
                    return null;
                }
            case Reconnect:
                {
                    DaltaVo.LogError(Reconnect);
					#region call c sharp code 
					LoadingData loadingData = new LoadingData();
					loadingData.loadingValue = 0;
					Facade.Instance.SendNotification("LOADING_START_LOAD", loadingData);
					#endregion

					// The server is read before SystemClear runs and is captured by the module
					// callback below.
					ServerInfo svrInfo = ManagerTemplate<PlayerManager>.instance.playerServerInfo;

                    SystemClear();

                    // Once ReConnectModule is ready, the same loadingData is restarted at 0; when
                    // that bar completes, it is closed and ConnectGameServer is sent with the
                    // Reconnect type, long after this event has returned the GameState result.
                    ModuleManager.instance.GotoModule<ReConnectModule>(svrInfo, delegate
                    {

                        {
                            loadingData.loadingValue = 0;

                            loadingData.onComplete = delegate
                            {
                                Facade.Instance.SendNotification("LOADING_CLOSE_LOAD");
                                StateMachine.Instance.Event(GameState.ConnectGameServer, svrInfo, GameState.ConnectGameServerType.Reconnect);
                            };
                            Facade.Instance.SendNotification("LOADING_START_LOAD", loadingData);
                        }
                    });
                   
                    return EventResult<GameState>.Create();
                }
            case BackToLogin:
                {
                    Facade.Instance.SendNotification("LOADING_CLOSE_LOAD",true);
                    SystemClear();
                    return EventResult<GameState>.Create();
                }
            case BackToLogin2:
                {
                    ServerInfo svrInfo = ManagerTemplate<PlayerManager>.instance.playerServerInfo;

                    SystemClear();

                    //switch account
                    ModuleManager.instance.GotoModule<AccountLoginModule>(svrInfo, delegate
                    {
                            // Server selection is triggered on this state before the machine is
                            // re-initialised with GameState and no parameters.
                            TriggerEvent(PreGameState.ShowSelectServer);
                            StateMachine.Instance.Init<GameState>();
                    });
                   
                    return null;
                }
            case Relogin:
                {
						#region call c sharp code 
						var loadingData = new LoadingData();
						loadingData.loadingValue = 0F;
						Facade.Instance.SendNotification("LOADING_START_LOAD", loadingData);
						#endregion

						#region call c sharp code 
						loadingData.loadingValue = 1F;
						Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", loadingData);
						#endregion

                    // The close message is unregistered while the socket closes and registered
                    // again afterwards; SystemClear repeats the same pairing internally.
                    Engine engine = PrireLin.ZALMERIOBaseEngine.instance as Engine;
                    engine.UnRegisterCloseMessage();
                    SocketManager.instance.Close();
                    SystemClear();

                    engine.RegisterCloseMessage();
                    // An optional first parameter is passed on to SdkState together with
                    // AccountLoginModule.
                    if (eventParams.Length == 0)
                        return EventResult<SdkState>.Create(typeof(AccountLoginModule));
                    else
                        return EventResult<SdkState>.Create(typeof(AccountLoginModule), eventParams[0]);
                }
            case SelectRole:
                {
						#region call c sharp code 
						var loadingData = new LoadingData();
						loadingData.loadingValue = 0F;
						Facade.Instance.SendNotification("LOADING_START_LOAD", loadingData);
						#endregion

						#region call c sharp code 
						loadingData.loadingValue = 1F;
						Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", loadingData);
						#endregion

                    SystemClear();

                    // The request carries no body; OnChangeRoleResp handles the reply.
                    SocketManager.instance.SendMessage((int)ProtocolHead.ChangeRoleReq, null);
                    ProtocolManager.instance.AddProtocolListener((int)ProtocolHead.ChangeRoleResp, OnChangeRoleResp);

                    MusicManager.instance.StopMusic();
                    MusicManager.instance.PlayMusic("mic_bj_denglu", 0f, 0.5f);
                    return null;
                }
            default:
                break;
        }
        DaltaVo.LogError("no event:" + eventName + ",self:" + GetType().Name);
        return null;
    }

    private void OnChangeRoleResp(params object[] args)
    {
		#region call c sharp code 
		{
			var loadingData = new LoadingData();
			loadingData.loadingValue = 1F;
			Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", loadingData);
		}
		#endregion

        ChangeRoleResp resp = args[1] as ChangeRoleResp;
        // Moves to GameState first, then opens LoginModule with the reply, so role selection
        // continues under GameState's events.
        ChangeState<GameState>();
        ModuleManager.instance.GotoModule<LoginModule>(resp);
    }

    private void SystemClear()
    {
        if (DefenseVirus.In != null)
        {
            DefenseVirus.In.Clear();
        }

        // Battle, movement, path guide and daily login day are reset only when the loaded Unity
        // scene is named Map.
        if (Application.loadedLevelName == "Map")
        {
            ManagerTemplate<FightManager>.instance.Reset();
            ManagerTemplate<PlayerManager>.instance.CancelMove();
            ManagerTemplate<PathGuideManager>.instance.CancelPathGuide();
            ManagerTemplate<DailyLoginGiftManager>.instance.currentLoginDay = -1;
        }

        RedPointEventData.Clear();

        //各模块安全清除
        ModuleManager.instance.RemoveAllAdditionalModule();

        Engine engine = PrireLin.ZALMERIOBaseEngine.instance as Engine;
        engine.UnRegisterCloseMessage();

        // Only the SDK and Config managers are disposed here; EventManager.Reset afterwards drops
        // listeners, so anything needing socket or game events must attach them again.
        List<ManagerDispose> disposeList = new List<ManagerDispose>();
        disposeList.Add(ManagerTemplate<SDKManager>.instance);
        disposeList.Add(ManagerTemplate<ConfigManager>.instance);
        Manager.Dispose(disposeList);
        EventManager.instance.Reset();
        Pool.CleanAll();
        engine.RegisterCloseMessage();
        Debug.LogError("-----------------SystemClear-----------------------");
    }
}
