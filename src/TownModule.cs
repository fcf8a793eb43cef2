/*
 * Runs the map module's lifecycle. _Start registers the town and skill PureMVC actors, starts the
 * map asset bundle load and adds itself as a tick object. Update then feeds load progress to the
 * loading screen and watches for stalls. When the load completes it fires EnterScene and builds
 * the map from the stored MapEnterResp. A load error or the fourth stall sends the player back to
 * login through a restart dialog. The param sits in a static field so GetMapLineName and
 * UpdateMapInfo can reach it, and _Dispose unregisters what _Start registered.
 */
using System;
using PrireLin;
using PrireLin.Interfaces;
using PrireLin.Loader;
using PrireLin.Managers;
using PrireLin.Managers.Helper;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;



/// <summary>
/// Holds the server's map-enter reply and whether this is the first load; the flag selects the
/// loading bar range and login progress reporting.
/// </summary>
public class TownModuleParam
{
    public MapEnterResp mapEnterResp;
    public bool isFirst;
    public TownModuleParam()
    {
    }
}

public class TownModule : BaseModule, ITickObject
{
    public TownModule()
        : base("Map")
    {
    }

    protected override void _Start()
    {
        // Maps the zoom setting onto the camera size: ZoomValue 0 gives 0.6 and 1 gives 0.4.
        Camera.main.orthographicSize = (1f - SettingManager.instance.soundData.ZoomValue) * 0.2f + 0.4f;
		

		townModuleParam = (TownModuleParam)_data;
        bool isFirst = townModuleParam.isFirst;
        PlayerHurtAction.curHurtCount = 0;
        SkillEffectStage2Acion.curEffectCount = 0;
        LoadingData loadingdata = new LoadingData();
        // A first load starts the bar at 0.7. Later loads send 1.2 and then reset the value to 0
        // after the actors are registered.
        if (!isFirst)
        {
            loadingdata.loadingValue = 1.2f;
            Facade.Instance.SendNotification("LOADING_START_LOAD", loadingdata);
        }
        else
        {
            loadingdata.loadingValue = 0.7f;
            Facade.Instance.SendNotification("LOADING_START_LOAD", loadingdata);
        }
        string id = ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().resId.ToString();
        this.versionVO = VersionManager.instance.versionConfig[id];
        // With no version entry for the map's resource ID, an error is logged and startup stops
        // before any actor is registered or any load starts.
        if (this.versionVO == null)
        {
            ErrorLogManager.instance.SendErrorLog("NoMap texture asset version" + id);
            return;
        }
        this.versionVO.isAssetsBundle = true;
        // The static loader outlives module instances. A bundle for a different map is unloaded
        // before the new load, while the same map's bundle is kept.
        if (TownModule.loader != null && TownModule.loader.versionVO.id != this.versionVO.id)
        {
            AssetsLoader.Unload(TownModule.loader.versionVO.id, true);
            Resources.UnloadUnusedAssets();
        }
        EventManager.instance.DispatchEvent(EventManager.instance, "INIT_MAP_GRID", new object[0]);
        BaseModule.facade.RegisterProxy(new TownProxy());
        BaseModule.facade.RegisterMediator(new TownMediator());
        BaseModule.facade.RegisterCommand(TownCommand.NAME, typeof(TownCommand));
        BaseModule.facade.RegisterProxy(new SkillProxy());
        BaseModule.facade.RegisterCommand(SkillCommand.NAME, typeof(SkillCommand));
        if (!isFirst)
        {
            loadingdata.loadingValue = 0f;
            Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", loadingdata);
        }
        // tickObject must be set before StartLoadMapAsset, because the failure callback removes it
        // from engine ticks.
        this.tickObject = this;
        this.StartLoadMapAsset();
        Facade.Instance.SendNotification("TOWN_SET_MAIN_UI_STYLE", (TownUI.MainUIStyle)ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().viewType);
    }

    private void StartLoadMapAsset()
    {
        this.lastLoaderProgressChangeTime = ManagerTemplate<TimeManager>.instance.CurLocalTimeSec();
        this.lastLoaderProgress = 0f;
		
        // The first callback does nothing; progress and completion are handled by Update polling
        // the loader. The second callback reads GetLoaderError: it marks the version for update,
        // reports the error, unloads the bundle, stops ticking and offers a restart that returns
        // to login.
        TownModule.loader = AssetsLoader.Load(this.versionVO, delegate(AssetsLoader ld)
        {
        }, delegate(AssetsLoader ld)
        {
            if (townModuleParam.isFirst)
            {
                HttpUtil.MarkLoginProgress("Load_New_Map_Error", this.versionVO.id.ToString() + "   error:  " + loader.GetLoaderError());
            }
            this.versionVO.shouldUpdate = true;
            HttpUtil.ReportError("Load_New_Map_Error  res id: " + this.versionVO.id.ToString() + "   error:  " + loader.GetLoaderError());
            AssetsLoader.Unload(ld.id, true);
            ZALMERIOBaseEngine.RemoveTickObject(this.tickObject);
            Action<ClosePanel> all = delegate(ClosePanel e)
            {
                e.Close();
                StateMachine.Instance.Init<PreGameState>(new object[]
                {
                    "BackToLogin2",
                    0.1f
                });
            };
            EventManager.instance.DispatchEvent(SocketManager.instance, "DISCONNECT_SHOW_PANEL", new object[]
            {
                    ClosePanel.CloseType.RestartTips,
                    "加载场景失败",
                    all
            });
        });
        ZALMERIOBaseEngine.AddTickObject(this.tickObject);
    }

    public void Update()
	{
		
		if (TownModule.loader != null)
		{
			if (!townModuleParam.isFirst)
			{
				// Scales progress onto the bar: later loads map 0..1 to 0..0.9, and first loads
				// map it to 0.7..0.9. For example, progress 0.5 gives 0.45 or 0.8.
				this.data.loadingValue = 0.9f * TownModule.loader.GetProgress();
			}
			else
			{
				this.data.loadingValue = 0.7f + 0.2f * TownModule.loader.GetProgress();
			}
			Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", this.data);
			if (!TownModule.loader.isLoadComplete)
			{
				// A stall is more than 10 seconds with a progress gain under 0.01 since the last
				// recorded change. The timestamp resets on detection, so at most one stall is
				// counted per 10 seconds.
				if (ManagerTemplate<TimeManager>.instance.CurLocalTimeSec() - this.lastLoaderProgressChangeTime > 10L && TownModule.loader.GetProgress() - this.lastLoaderProgress < 0.01f && this.reloadCount <= 3)
				{
					this.lastLoaderProgressChangeTime = ManagerTemplate<TimeManager>.instance.CurLocalTimeSec();
					HttpUtil.MarkLoginProgress("Load_Map_Progress_Stoped", TownModule.loader.id.ToString());
					this.reloadCount++;
					// The fourth stall ends in a restart to login. Earlier stalls show a retry
					// dialog, and closing it only records the current progress as the new
					// baseline.
					if (this.reloadCount > 3)
					{
						Action<ClosePanel> all = delegate(ClosePanel e)
						{
							e.Close();
							StateMachine.Instance.Init<PreGameState>(new object[]
							{
									"BackToLogin2",
									0.1f
							});
						};
						EventManager.instance.DispatchEvent(SocketManager.instance, "DISCONNECT_SHOW_PANEL", new object[]
						{
							ClosePanel.CloseType.RestartTips,
							"网络异常，加载失败，请重试！",
							all
						});
					}
					else
					{
						Action<ClosePanel> all2 = delegate(ClosePanel e)
						{
							e.Close();
							this.lastLoaderProgress = TownModule.loader.GetProgress();
						};
						EventManager.instance.DispatchEvent(SocketManager.instance, "DISCONNECT_SHOW_PANEL", new object[]
						{
							ClosePanel.CloseType.RestartTips,
							"网络异常,请重试！",
							all2
						});
					}
				}
				// Any change in progress resets the stall clock.
				if (TownModule.loader != null && this.lastLoaderProgress != TownModule.loader.GetProgress())
				{
					this.lastLoaderProgress = TownModule.loader.GetProgress();
					this.lastLoaderProgressChangeTime = ManagerTemplate<TimeManager>.instance.CurLocalTimeSec();
				}
				return;
			}
			// On completion the module stops ticking, sets the bar to 0.95, fires EnterScene, then
			// creates the map and records the server entry time.
			ZALMERIOBaseEngine.RemoveTickObject(this);
			this.data.loadingValue = 0.95f;
			Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", this.data);
			StateMachine.Instance.Event("EnterScene", new object[0]);
			// Auto attack is turned on for sceneType 1002 except map 10301011, and always for
			// sceneType 1501.
			if ((MapSceneManager.curMapID != 10301011L && ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 1002) || ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 1501)
			{
				FightManager.SetAutoATKState();
			}
			ManagerTemplate<MapSceneManager>.instance.GetMapCreator().CreateMap(townModuleParam.mapEnterResp);
			TownModule.EnterSceneTime = ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
		}
	}

	protected override void _Dispose()
    {
        ZALMERIOBaseEngine.RemoveTickObject(this);
        BaseModule.facade.RemoveProxy(TownProxy.NAME);
        BaseModule.facade.RemoveMediator(TownMediator.NAME);
        BaseModule.facade.RemoveCommand(TownCommand.NAME);
        BaseModule.facade.RemoveProxy(SkillProxy.NAME);
        BaseModule.facade.RemoveCommand(SkillCommand.NAME);
    }

    /// <summary>
    /// Returns the line index plus one, only for sceneType 8 maps with a stored reply; otherwise it
    /// returns 0.
    /// </summary>
    public static int GetMapLineName()
    {
        if (TownModule.townModuleParam == null || TownModule.townModuleParam.mapEnterResp == null)
        {
            return 0;
        }
        if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType != 8)
        {
            return 0;
        }
        return TownModule.townModuleParam.mapEnterResp.line + 1;
    }

    /// <summary>
    /// townModuleParam stays null until a module has run _Start, so this must not be called before
    /// that.
    /// </summary>
    public static void UpdateMapInfo(MapEnterResp mapEnterResp)
    {
        TownModule.townModuleParam.mapEnterResp = mapEnterResp;
    }

    public static AssetsLoader loader;

    public static long EnterSceneTime;

    private int delayCount;

    private ITickObject tickObject;

    private VersionVO versionVO;

    private static TownModuleParam townModuleParam;

    private long lastLoaderProgressChangeTime;

    private float lastLoaderProgress;

    private int reloadCount;

    private LoadingData data = new LoadingData();
}
