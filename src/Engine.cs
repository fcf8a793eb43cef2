/*
 * Boots the client once: Init brings up the configuration, event, SDK and settings managers,
 * registers a loading mediator and builds a state machine that begins in SdkState. SynInit then
 * applies frame and screen settings, copies the debug flag and resource paths into the inherited
 * base fields, starts music and microphone checks and subscribes to socket disconnect events. When
 * a disconnect event arrives, a close panel is shown; it is built lazily and parented under this
 * object, and its text and callback are picked from the event arguments. Quitting marks the base
 * engine as quitting and closes the socket.
 */
#define DEBUG

using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using PrireLin;
using PrireLin.Managers;
using NetProtocol;
using PrireLin.Interfaces;

public class Engine : ZALMERIOBaseEngine
{
    public GameObject nBackObject;
    private ClosePanel _CPanel;

    /// <summary>
    /// On first access this loads and instantiates the close panel prefab, parents it under the
    /// engine and leaves it inactive, so later reads reuse the same hidden instance until the
    /// disconnect handler activates it.
    /// </summary>
    public ClosePanel CPanel
    {
        get
        {
            if (_CPanel == null)
            {
                UnityEngine.Object obj = Resources.Load("UI/Prefab/ClosePanel/ClosePanel") as GameObject;
                GameObject loadobj = Instantiate(obj) as GameObject;
                loadobj.transform.parent = this.gameObject.transform;
                _CPanel = loadobj.GetComponent<ClosePanel>();
                loadobj.SetActive(false);
            }
            return _CPanel;
        }
    }

    public bool IsDebug;
    public bool IsFPS;

    public string ClientVersion = string.Empty;
    public string ResConfigVersion = string.Empty;
    public string getIosTypeStr()
    {
        return "ceshi";
    }
    public IOSType getIosType()
    {
        return iosType;
    }
    public IOSType iosType;

    public ServerInfoType serverInfoType = ServerInfoType.ZALMERIO_INNER;
    public bool IsOpenTimeout = true;
    bool isInit = false;

    public void Init()
    {
        // Start and EngineCreater both call this; the startup runs once.
        if (isInit)
            return;
        isInit = true;
        // Records the inspector's resource config version as the original version before any
        // manager starts.
        VersionManager.OriginalVersion = ResConfigVersion;

        ProfileTime.Begin("Init");

        // ConfigManager must be initialised first, because EngineConfigSetting, reached later
        // through SynInit, reads the resource URL and version from it.
        ManagerTemplate<ConfigManager>.instance.Init();

        DaltaVo.RemoteLogAction = HttpUtil.ReportError;

        PureMVC.Patterns.Facade.Instance.RegisterMediator(new LoadingMediator());

        ProfileTime.End("ConfigManager.instance.Init", "Init");

        EventManager.instance.Init();

        ProfileTime.End("EventManager.instance.Init", "Init");

        ManagerTemplate<SDKManager>.instance.Init();

        ProfileTime.End("SDKManager.instance.Init", "Init");
        SettingManager.instance.Init();

        InitStateMachine();

        ProfileTime.End("InitStateMachine", "Init");

		SynInit();
        StartCoroutine(InitClosePanel());
    }

    void SynInit()
    {
        HttpUtil.MarkLoginProgress("GameStart", string.Empty);

        SystemConfigSetting();
        EngineConfigSetting();

        ModuleManager.instance.canGotoSameModule = true;

        EventManager.instance.AddEventListener(SocketManager.instance, "DISCONNECT_SHOW_PANEL", OnDisconnectShowPanel);

        RegisterCloseMessage();

        MusicManager.instance.Init();
        MicroInputManager.instance.CanMicroInput();

        gameObject.AddComponent<DefenseVirus>();
    }

    //接受断开连接的消息控制断开连接后到登录界面的跳转
    public void RegisterCloseMessage()
    {
        EventManager.instance.AddEventListener(SocketManager.instance, "SOCKET_CLOSE", OnSocketClosed);
        EventManager.instance.AddEventListener(SocketManager.instance, "DISCONNECT_SHOW_PANEL", OnDisconnectShowPanel);
    }

    /// <summary>
    /// Removes both listeners that RegisterCloseMessage adds, after logging an error-level marker.
    /// </summary>
    public void UnRegisterCloseMessage()
    {
		Debug.LogError("UnRegisterCloseMessage");
        EventManager.instance.RemoveEventListener(SocketManager.instance, "SOCKET_CLOSE", OnSocketClosed);
        EventManager.instance.RemoveEventListener(SocketManager.instance, "DISCONNECT_SHOW_PANEL", OnDisconnectShowPanel);
    }

    /// <summary>
    /// The body is empty, so SOCKET_CLOSE events reaching this handler change nothing.
    /// </summary>
    void OnSocketClosed(params object[] args)
    {

    }

    void Start()
    {
        Init();
    }

    private IEnumerator InitClosePanel()
    {
        // Waits one frame, so the back plane is built after Init returns; a back object already
        // assigned in the inspector is kept and nothing is loaded.
        yield return 0;

        ProfileTime.Begin("InitClosePanel");

        if (nBackObject == null)
        {
            GameObject roo = Resources.Load("UI/Prefab/ClosePanel/BackPlane") as GameObject;

            yield return roo;

            nBackObject = Instantiate(roo) as GameObject;

            yield return nBackObject;

            nBackObject.transform.parent = this.gameObject.transform;
        }

        ProfileTime.End("InitClosePanel", "InitClosePanel");
    }

    private void InitStateMachine()
    {
        StateMachine machine = StateMachine.Instance;
        // The engine is attached before the states are registered; six states are registered and
        // SdkState is the first one entered.
        machine.Attach(this);

        machine.Register<SdkState>();
        machine.Register<AccountState>();
        machine.Register<GameState>();
        machine.Register<SceneState>();
        machine.Register<PreGameState>();        
        machine.Register<LoopState>();

        machine.Init<SdkState>();
    }

    void SystemConfigSetting()
    {
        // vSyncCount 0 lets the 30 frames-per-second target take effect, since Unity ignores
        // targetFrameRate while vertical sync is on; the screen is also kept from sleeping.
        Application.targetFrameRate = 30;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Input.simulateMouseWithTouches = true;
        QualitySettings.vSyncCount = 0;
    }

    void EngineConfigSetting()
    {
        IS_DEBUG = IsDebug;
        if (IsDebug)
            PrireLin.Log.Logger.LOG_LEVEL = 3;

        HOST = ManagerTemplate<ConfigManager>.instance.GetResURL();

        DATA_PATH = GameConfig.DATA_PATH;
        CACHE_ASSETS_PATH = GameConfig.CACHE_ASSETS_PATH;
        // The resource path takes the form res/<resource version>/<asset prefix>/, built from the
        // config manager and GameConfig.
        RES_PATH = "res/" + ManagerTemplate<ConfigManager>.instance.GetResVersion() + "/" + GameConfig.ASSET_PATH_PREFIX + "/";

        if (!IsFPS)return;
        
        this.gameObject.AddComponent<FPS>();
    }

    void OnDisconnectShowPanel(params object[] args)
    {
		UnityEngine.Debug.LogError("OnDisconnectShowPanel");

        // An already visible panel means a disconnect was already handled, so later events are
        // ignored until the panel is hidden again.
        if (CPanel.gameObject.activeSelf)
            return;

        ManagerTemplate<UIManager>.instance.CloseUIPanel(string.Empty);

        // Without a UI layer the panel stays under the engine object; with one it is moved under
        // that layer and placed at the layer's position with z lowered by 0.01.
        if (Scene.Instance.uiLayer != null)
        {
            CPanel.transform.parent = Scene.Instance.uiLayer.transform;
            
            Vector3 uiWorldPos = Scene.Instance.uiLayer.gameObject.transform.position;
            uiWorldPos.z = uiWorldPos.z-0.01f;
            CPanel.transform.position = uiWorldPos;
        }

        CPanel.transform.localScale = new Vector3(1f, 1f, 1f);

        CPanel.gameObject.SetActive(true);

        // Two arguments give an int code and a string; three add an Action<ClosePanel> callback;
        // any other count passes only args[0] as the int code.
        switch (args.Length)
        {
            case 2:
                CPanel.setInfo((int)args[0], (string)args[1]);
                break;
            case 3:
                CPanel.setInfo((int)args[0], (string)args[1], (Action<ClosePanel>)args[2]);
                break;
            default:
                CPanel.setInfo((int)args[0]);
                break;
        }

        ManagerTemplate<DailyLoginGiftManager>.instance.currentLoginDay = -1;
    }

    void OnApplicationQuit()
    {
        isQuitting = true;

        SocketManager.instance.Close();
    }
}
