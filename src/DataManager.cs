/*
 * Drives the startup data load and manager initialisation. StartDataLoad prepares VersionManager
 * and waits for VERSION_PREPARE_COMPLETE under a six-second timeout that retries. After that, any
 * required assets load, and then UpdateAsset loads the TBL bundle that GetData reads typed tables
 * from. While registered as a tick object, Update reports progress from 0.1 to 0.4 during the
 * bundle load. It then runs the actions queued by InitGameManager one per tick, from 0.4 to 0.5,
 * and unregisters once the queue is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PrireLin;
using PrireLin.Loader;
using PrireLin.Managers;
using PrireLin.Interfaces;
using PrireLin.Managers.Helper;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class DataManager : ManagerTemplate<DataManager>, ITickObject
{

    #region Event
    /// <summary>
    /// Raised from UpdateAsset's load callbacks: the first after the TBL bundle loads, the second
    /// after the load fails.
    /// </summary>
    public Action LoadDataComplete;
    public Action LoadDataError;
    #endregion
    #region Field

    private string curResVersion = string.Empty;
    private AssetsLoader loader = null;
    private bool isLoadComplete = false;
    /// <summary>
    /// Only written into the login progress log once versions are ready.
    /// </summary>
    private int CodeVersion = 1422551934;
    /// <summary>
    /// Queue of init actions consumed front-first by Update. listCount keeps its filled size so
    /// progress can be a fraction.
    /// </summary>
    private List<Action> ManagerList = new List<Action>(); 
    private int listCount = 0;
    /// <summary>
    /// Counts version timeouts since the last reset.
    /// </summary>
    int reGetCount = 0;

    #endregion


    protected override void OnInit()
    {
      
    }
    #region Method
    /// <summary>
    /// 数据加载
    /// </summary>
    public void StartDataLoad(string resVersion)
    {
        // Every call adds the listener and starts another CheckVersion. A timed-out attempt
        // removes its listener before calling here again, so only one stays registered.
        curResVersion = resVersion;
        DaltaVo.LogError("StartDataLoad : " + resVersion);
        EventManager.instance.AddEventListener(PrireLin.Managers.VersionManager.instance, "VERSION_PREPARE_COMPLETE", _OnVersionPrepareComplete);
        PrireLin.Managers.VersionManager.instance.Init(resVersion);
		PrireLin.ZALMERIOBaseEngine.instance.StartCoroutine(CheckVersion());
    }

    /// <summary>
    /// Waits a frame and then six seconds. If versions are still not prepared, reGetCount goes to
    /// 1, then 2, with a fresh StartDataLoad each time. The third timeout resets it to 0 and shows
    /// the restart panel, whose OK handler closes it and re-enters SdkState. If versions are ready,
    /// nothing happens.
    /// </summary>
    System.Collections.IEnumerator CheckVersion()
    {
        yield return 0;
        yield return new WaitForSeconds(6);
        if (!PrireLin.Managers.VersionManager.instance.IsVersionPrepared)
        {
            //超六秒网络还没反应
            EventManager.instance.RemoveEventListener(PrireLin.Managers.VersionManager.instance, "VERSION_PREPARE_COMPLETE", _OnVersionPrepareComplete);
            reGetCount++;
            if (reGetCount > 2)
            {
                reGetCount = 0;
                HttpUtil.MarkLoginProgress("DataManager_VersionManager_Fail", "");
                Action<ClosePanel> okHandler = (e) =>
                {
                    e.Close();
                    StateMachine.Instance.Init<SdkState>();
                };
                EventManager.instance.DispatchEvent(SocketManager.instance, "DISCONNECT_SHOW_PANEL", ClosePanel.CloseType.RestartTips, "获取资源失败", okHandler);
            }
            else
            {
                StartDataLoad(curResVersion);
                HttpUtil.MarkLoginProgress("VersionManager_get_version.txt_Fail_try_reget :" + reGetCount, "");
            }
        }
    }

    void _OnVersionPrepareComplete(params object[] args)
    {
        // The listener is one-shot: it is removed before any loading starts.
        EventManager.instance.RemoveEventListener(PrireLin.Managers.VersionManager.instance, "VERSION_PREPARE_COMPLETE", _OnVersionPrepareComplete);
        HttpUtil.MarkLoginProgress("Current Sript Code Version:    " + DataManager.instance.CodeVersion, "");
        // Required assets, when there are any, finish loading before the TBL bundle is requested.
        if (PrireLin.Managers.VersionManager.instance.GetRequiredAssets().Count > 0)
        {
            AssetsLoader.Loads(VersionManager.instance.GetRequiredAssets(), () =>
            {
                UpdateAsset();
            });
        }
        else
        {
            UpdateAsset();
        }
    }
    public void UpdateAsset()
    {
        // The TBL entry is forced to load as an asset bundle, and any loader already holding its
        // id is unloaded so the load starts fresh.
        VersionVO vo = PrireLin.Managers.VersionManager.instance.GetVersionConfig("TBL");
        vo.isAssetsBundle = true;
        if (AssetsLoader.Get(vo.id) != null)
        {
            AssetsLoader.Unload(vo.id, true);
        }
        loader = AssetsLoader.Load(vo, (ld) =>
        {
            isLoadComplete = true;
            if (LoadDataComplete != null)
                LoadDataComplete();
        }, (ld) =>
        {
            // On failure the tick object is removed and the loader reset. Update then neither
            // reports progress nor runs the init queue until UpdateAsset is called again.
            HttpUtil.MarkLoginProgress("DataManager_Load_TBL_ERROR", vo.url + "  loaderError: " + loader.GetLoaderError());
            HttpUtil.ReportError("DataManager_Load_TBL_ERROR : " + vo.url + "  loaderError: " + loader.GetLoaderError() );
            ZALMERIOBaseEngine.RemoveTickObject(DataManager.instance);
            AssetsLoader.Unload(ld.id, true);
            loader = null;
            isLoadComplete = false;
            if (LoadDataError != null)
                LoadDataError();
        });
        // Registered after the loader is assigned, so Update can read its progress from the first
        // tick.
        ZALMERIOBaseEngine.AddTickObject(DataManager.instance);
    }



    /// <summary>
    /// During the load, progress is 0.1 + 0.3 × loader progress, so half loaded reports 0.25. After
    /// the load, each tick runs and times the head action, appends the tick count to
    /// TimeManager.nExData, and reports 0.4 + 0.1 × done/listCount; 5 of 20 done gives 0.425. With
    /// nothing queued, the tick object removes itself, so InitGameManager must fill the queue
    /// before the first tick after the load completes.
    /// </summary>
    public void Update()
    {
        if (!isLoadComplete && (loader != null))
        {
            LoadingData data = new LoadingData();
            data.loadingValue = 0.1f + 0.3f * loader.GetProgress();
            Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", data);
        }
        else if (ManagerList.Count > 0)
        {
            long ticksStart,ticksDiss;
            ticksStart = DateTime.Now.Ticks;

            // Only one action runs per tick, which spreads the manager inits across ticks.
            ManagerList[0].Invoke();

            ticksDiss = DateTime.Now.Ticks - ticksStart;

            total += ticksDiss;
            TimeManager.instance.nExData += "   ****manger cout   "+ ManagerList.Count + "       t:" + ticksDiss;
            ManagerList.RemoveAt(0);
            LoadingData data = new LoadingData();
            data.loadingValue = 0.4f + 0.1f * ((listCount - ManagerList.Count) * 1f / listCount);
            Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", data);
        }
        else
        {
            ZALMERIOBaseEngine.RemoveTickObject(DataManager.instance);
        }
    }
    long total = 0;
    /// <summary>
    /// The add order is the run order. onComplete, when given, is queued last, so it runs after
    /// every manager Init.
    /// </summary>
    public void InitGameManager(Action onComplete)
    {
        ManagerList.Add(UIManager.instance.Init);
        ManagerList.Add(AniResManager.instance.Init);
        ManagerList.Add(RedPointManager.instance.Init);
        ManagerList.Add(MapSceneManager.instance.Init);
        ManagerList.Add(PlayerManager.instance.Init);
        ManagerList.Add(PlayerInputManager.instance.Init);
        ManagerList.Add(PackageLoaderManager.instance.Init);
        ManagerList.Add(ItemManager.instance.Init);
        ManagerList.Add(SkillManager.instance.Init);
        ManagerList.Add(TipsManager.instance.Init);
        ManagerList.Add(TimeManager.instance.Init);
        ManagerList.Add(PathGuideManager.instance.Init);
        ManagerList.Add(MapAvatarManager.instance.Init);
        ManagerList.Add(MonsterManager.instance.Init);
        ManagerList.Add(MapFlagManager.instance.Init);
        ManagerList.Add(MapBuffItemManager.instance.Init);
        ManagerList.Add(MapItemManager.instance.Init);
        ManagerList.Add(MapChestManager.instance.Init);
        ManagerList.Add(FightManager.instance.Init);
        ManagerList.Add(PetManager.instance.Init);
        ManagerList.Add(GuildManager.instance.Init);
        ManagerList.Add(RewardManager.instance.Init);
        ManagerList.Add(NewbieGuideManager.instance.Init);
        ManagerList.Add(PartyManager.instance.Init);
        ManagerList.Add(PKModeManager.instance.Init);
        ManagerList.Add(CraftManager.instance.Init);
        ManagerList.Add(TradeManager.instance.Init);
        ManagerList.Add(MailManager.instance.Init);
        ManagerList.Add(NpcManager.instance.Init);
        ManagerList.Add(BillboardManager.instance.Init);
        ManagerList.Add(CampWarManager.instance.Init);
        ManagerList.Add(SocialManager.instance.Init);
        ManagerList.Add(ShopManager.instance.Init);
        ManagerList.Add(DungeonManager.instance.Init);
        ManagerList.Add(WakanManager.instance.Init);
        ManagerList.Add(InstantMessageManager.instance.Init);
        ManagerList.Add(WingManager.instance.Init);
        ManagerList.Add(MountManager.instance.Init);
        ManagerList.Add(AuctionManager.instance.Init);
        ManagerList.Add(SellManager.instance.Init);
        ManagerList.Add(MallManager.instance.Init);
        ManagerList.Add(LuckyManager.instance.Init);
        ManagerList.Add(MedalManager.instance.Init);
        ManagerList.Add(RechargeManager.instance.Init);
        ManagerList.Add(VipManager.instance.Init);
        ManagerList.Add(GiftManager.instance.Init);
        ManagerList.Add(SpecialManager.instance.Init);
        ManagerList.Add(ArenaManager.instance.Init);
        ManagerList.Add(ActivityManager.instance.Init);
        ManagerList.Add(MythManager.instance.Init);
        ManagerList.Add(DailyLoginGiftManager.instance.Init);
        ManagerList.Add(LoginAwardManager.instance.Init);
        ManagerList.Add(NewActivityManager.instance.Init);
        ManagerList.Add(DesignManager.instance.Init);
        ManagerList.Add(CrossServiceBattleManager.instance.Init);
        if (onComplete != null)
            ManagerList.Add(onComplete);
        // listCount includes onComplete, so the last progress step reaches exactly 0.5.
        listCount = ManagerList.Count;
    }

    /// <summary>
    /// Reads from the loader set in UpdateAsset, so that load must have succeeded. A missing asset
    /// is logged with its name and returned as null.
    /// </summary>
    public T GetData<T>(string name) where T : UnityEngine.Object
    {
        UnityEngine.Object obj = loader.GetAsset(name, typeof(T));
        if (obj == null)
        {
            DaltaVo.LogError(name + ":--------GetData----error--  " + obj);
        }
        return (T)obj;
    }

    /// <summary>
    /// Resets the retry counter and the load flag, and unloads the TBL bundle by its version id.
    /// </summary>
    protected override void OnDispose() {
        reGetCount = 0;
        isLoadComplete = false;
        if (loader != null)
            AssetsLoader.Unload(loader.versionVO.id, true);
    }

    #endregion

   
}
