/*
 * Keeps client-side state for a cross-server battle mode and for several other config tables.
 * OnInit fetches the tables from DataManager and registers protocol handlers and a SCENE_PREPARED
 * listener, and OnDispose removes the same pairs. Each handler caches the latest server payload in
 * a public field, and some then refresh an open panel or a red point. Other code reads those
 * fields and calls the lookup helpers, which scan the loaded tables linearly. ClickStone reads the
 * cached scene-state and my-info payloads before it sends a collect request.
 */
using UnityEngine;
using DataCenter;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PrireLin;
using PrireLin.Managers;
using PrireLin.Interfaces;
using PrireLin.Loader;
using NetProtocol;
using Config;

public class CrossServiceBattleManager : ManagerTemplate<CrossServiceBattleManager>
{
    /// <summary>
    /// Battle config rows. GetCfgByID matches them on battleType, and both ClickStone and
    /// WaitTimeForBattle go through it.
    /// </summary>
    public CrossServiceBattleConfigTbl nCSBattleCfg;
    public bool isLining = false;
    /// <summary>
    /// Each Resp field below holds the last payload its handler accepted. It stays null until the
    /// first one arrives, and each later response replaces it outright.
    /// </summary>
    public CrossFightStateResp nBattleStateResp;
    public CrossFightRegisterResp nBattleRegisterResp;
    public CorssFightRegisterCdResp nBattleCdResp;
    public CrossFightSceneStateResp nCrossSceneStateResp;
    public CrossFightSceneHonorResp nCrossSceneHonorResp;
    public CrossFightMyInfoResp nCrossMyInfoResp;
    public MapCollectResp nMapCollectResp;
    public CollectRefreshDataTbl nCollectRefreshDataTbl;
    public CollectDataTbl nCollectDataTbl;
    /// <summary>
    /// Set to the StoneNpc from the latest ClickStone call that passed both limit checks, just
    /// before the collect request goes out.
    /// </summary>
    public StoneNpc mCurStoneNpc;
    public CrossFightResultResp nCrossFightResultResp;
    public ReliveCdResp nReliveCdResp;
    public DataGodEquipTbl nRareWearDataTbl;
    public DataActiveGodWeaponCfgTbl nActiveRareWeaponCfgTbl;
    public DataPraticeGodWeaponCfgTbl nPracticeRareWeaponCfgTbl;
    public DataRefreshGodWeaponCfgTbl nRefreshRareWeaponCfgTbl;
    public DataFashionTbl nDataFashionTbl;
    public GodEquipData ChoiceRareWear = null;
    public RefreshGodWeaponDataCfg ChoiceRareWeaponRefresh = null;
    public bool isNeighboodCom = false;
    public PraticeGodWeaponDataCfg ChoiceRareWeaponPra = null;
    public bool isNeedHideRole = false;

    public RedEnvelopeInfoResp nMoneyRespList;
    /// <summary>
    /// GetData reads from DataManager's loaded TBL bundle, so this has to run after that bundle has
    /// finished loading.
    /// </summary>
    protected override void OnInit()
    {
        nCSBattleCfg = DataManager.instance.GetData<CrossServiceBattleConfigTbl>(ResConfig.TPL_CROSS_SERVICE_BATTLE_TPL);
        // Only the battle table is checked here. A missing one is reported through the error log,
        // and initialisation carries on.
        if (nCSBattleCfg == null)
        {
            ErrorLogManager.instance.SendErrorLog("Error: CrossServiceBattleConfigTbl Config File.");
        }
        nCollectRefreshDataTbl = DataManager.instance.GetData<CollectRefreshDataTbl>(ResConfig.TPL_CROSS_REFRESH_TPL);
        nCollectDataTbl = DataManager.instance.GetData<CollectDataTbl>(ResConfig.TPL_CROSS_COLLECTDATA_TPL);
        nRareWearDataTbl = DataManager.instance.GetData<DataGodEquipTbl>(ResConfig.TPL_RARE_WEAR_TPL);
        nActiveRareWeaponCfgTbl = DataManager.instance.GetData<DataActiveGodWeaponCfgTbl>(ResConfig.TPL_RARE_WEAPON_ACTIVE_TPL);
        nPracticeRareWeaponCfgTbl = DataManager.instance.GetData<DataPraticeGodWeaponCfgTbl>(ResConfig.TPL_RARE_WEAPON_PRATICE_TPL);
        nRefreshRareWeaponCfgTbl = DataManager.instance.GetData<DataRefreshGodWeaponCfgTbl>(ResConfig.TPL_RARE_WEAPON_REFRESH_TPL);
        nDataFashionTbl = DataManager.instance.GetData<DataFashionTbl>(ResConfig.TPL_FASHION);
        // Each listener added here has a counterpart removal in OnDispose with the same id and
        // method.
        ProtocolManager.instance.AddProtocolListener(11000, OnGetBattleState);
        ProtocolManager.instance.AddProtocolListener(11002, StartLineResp);
        ProtocolManager.instance.AddProtocolListener(11001, BattleCdResp);
        // SCENE_PREPARED is listened for on EventManager itself, and it drives LoadScene, which
        // opens or closes the battle panel.
        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_PREPARED", LoadScene);
        ProtocolManager.instance.AddProtocolListener(11005, OnFightSceneStateResp);
        ProtocolManager.instance.AddProtocolListener(11006, OnFightSceneHonorResp);
        ProtocolManager.instance.AddProtocolListener(11007, OnFightMyInfoResp);
        ProtocolManager.instance.AddProtocolListener(12901, OnCollectResp);
        ProtocolManager.instance.AddProtocolListener(11009, OnCrossFightResultResp);
        ProtocolManager.instance.AddProtocolListener(13306, OnCrossCDRelive);
        ProtocolManager.instance.AddProtocolListener(20048, NewMoneyCom);
    }

    protected override void OnDispose()
    {
        ProtocolManager.instance.RemoveProtocolListener(11000, OnGetBattleState);
        ProtocolManager.instance.RemoveProtocolListener(11002, StartLineResp);
        ProtocolManager.instance.RemoveProtocolListener(11001, BattleCdResp);
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_PREPARED", LoadScene);
        ProtocolManager.instance.RemoveProtocolListener(11005, OnFightSceneStateResp);
        ProtocolManager.instance.RemoveProtocolListener(11006, OnFightSceneHonorResp);
        ProtocolManager.instance.RemoveProtocolListener(11007, OnFightMyInfoResp);
        ProtocolManager.instance.RemoveProtocolListener(12901, OnCollectResp);
        ProtocolManager.instance.RemoveProtocolListener(11009, OnCrossFightResultResp);
        ProtocolManager.instance.RemoveProtocolListener(13306, OnCrossCDRelive);
        ProtocolManager.instance.RemoveProtocolListener(20048, NewMoneyCom);
    }
    /// <summary>
    /// Linear scan that returns the first fashion row whose id matches, or null when none does.
    /// </summary>
    public FashionData GetFashionDataById(int id)
    {
        for (int i = 0; i < nDataFashionTbl.data.Count; i++)
        {
            if (nDataFashionTbl.data[i].id == id)
            {
                return nDataFashionTbl.data[i];
            }
        }
        return null;
    }
    void OnCrossCDRelive(params object[] args)
    {
        // Unlike the other handlers, this one caches args[1] whatever args[0] holds. The `as` cast
        // gives null if the payload is some other type.
        nReliveCdResp = args[1] as ReliveCdResp;
    }
    void OnCrossFightResultResp(params object[] args)
    {
        // The handlers here share one shape: args[0] is compared with 0, and only then is args[1]
        // cast and cached.
        if ((int)args[0] == 0)
        {
            nCrossFightResultResp = args[1] as CrossFightResultResp;
            // When getPanel returns null, only the cached result is updated.
            CrossBattleScene _nPanel = (CrossBattleScene)UIManager.instance.getPanel("UI/Prefab/Dungeons/CrossBattleScene");
            if (_nPanel != null)
            {
                _nPanel.UpdateWinPlane();
            }           
        }

    }
    void OnCollectResp(params object[] args)
    {
        if ((int)args[0] == 0)
        {

            nMapCollectResp = args[1] as MapCollectResp;
        }
    }
    void OnFightSceneStateResp(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            // ClickStone passes this payload's type field to GetCfgByID to find the carry limit.
            nCrossSceneStateResp = args[1] as CrossFightSceneStateResp;
        }
    }
    void OnFightSceneHonorResp(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            nCrossSceneHonorResp = args[1] as CrossFightSceneHonorResp;
            // Same pattern as the result handler: the payload is cached first, then redrawn
            // through UpdateDatePlane if the panel is returned.
            CrossBattleScene cbs = (CrossBattleScene)UIManager.instance.getPanel("UI/Prefab/Dungeons/CrossBattleScene");
            if (cbs != null)
            {
                cbs.UpdateDatePlane();
            }
        }
    }
    void OnFightMyInfoResp(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            nCrossMyInfoResp = args[1] as CrossFightMyInfoResp;
        }
    }
    void LoadScene(params object[] args)
    {
        // Shows the battle panel when the current map's sceneType is cross_server_battle. On any
        // other map the panel is closed, but only if getPanel finds it.
        if (MapSceneManager.instance.getCurMapInfo().sceneType == (int)SceneType.cross_server_battle)
        {
            UIManager.instance.ShowUIPanel("UI/Prefab/Dungeons/CrossBattleScene");
        }
        else if (UIManager.instance.getPanel("UI/Prefab/Dungeons/CrossBattleScene") != null)
        {
            UIManager.instance.CloseUIPanel("UI/Prefab/Dungeons/CrossBattleScene");
        }
        // Cleared on every SCENE_PREPARED, whichever branch ran.
        ItemManager.instance.isFirst_newgoods = false;
    }
    #region 协议返回数据

    /// <summary>
    /// 获取国战状态
    /// </summary>
    void OnGetBattleState(params object[] args)
    {
        // The red point follows is_open: 1 sets CROSS_SERVICE_BATTLE to 1, and any other value
        // sets it to 0. A null payload leaves it unchanged.
        if ((int)args[0] == 0)
        {
            nBattleStateResp = args[1] as CrossFightStateResp;
            if (nBattleStateResp != null)
            {
                if (nBattleStateResp.is_open == 1)
                {
                    RedPointManager.instance.updateRedPoint("CROSS_SERVICE_BATTLE", 1);
                }
                else
                {
                    RedPointManager.instance.updateRedPoint("CROSS_SERVICE_BATTLE", 0);
                }
            }
        }
    }
    /// <summary>
    /// 排队等待回应
    /// </summary>
    void StartLineResp(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            nBattleRegisterResp = args[1] as CrossFightRegisterResp;
            // Only state 2 opens the CampWar panel, passing "csb" as its argument. Other states
            // are just cached.
            if (nBattleRegisterResp.state == 2)
            {
                UIManager.instance.ShowUIPanel("UI/Prefab/CampWar/CampWarPanel", true, "csb");  
            }
        }
    }

    /// <summary>
    /// cd返回
    /// </summary>
    void BattleCdResp(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            nBattleCdResp = args[1] as CorssFightRegisterCdResp;
        }
    }
    #endregion
    #region 方法
    /// <summary>
    /// 收集每种矿石
    /// </summary>
    public void ClickStone(StoneNpc sn)
    {
        // There are two gates before the request. On a cross_server_battle map, the carry limit
        // comes from the config picked by the cached scene-state type and is compared with the
        // cached stone count, so both payloads must already be present. With mineCarryLimit 5 and
        // stone 5, a tip is shown and nothing is sent.
        if (MapSceneManager.instance.getMapInfo(MapSceneManager.curMapID).sceneType == (int)SceneType.cross_server_battle)
        {
            CrossServiceBattleConfig csb = GetCfgByID(ManagerTemplate<CrossServiceBattleManager>.instance.nCrossSceneStateResp.type);
            if (csb.mineCarryLimit <= nCrossMyInfoResp.stone)
            {
                TipsManager.ShowTip("携带矿石已达上限，无法继续采集");
                return;
            }
        }

       
        // On an elite_scene map, the remaining count is max_times minus times from DungeonManager.
        // With max_times 3 and times 3 this gives 0, which blocks the collect.
        if (MapSceneManager.instance.getMapInfo(MapSceneManager.curMapID).sceneType == (int)SceneType.elite_scene && ManagerTemplate<DungeonManager>.instance.timesResp.max_times - ManagerTemplate<DungeonManager>.instance.timesResp.times <= 0)
        {
            TipsManager.ShowTip("今日采集次数已达上限");
            return;
        }
        MapCollectReq mcr = new MapCollectReq();
        // The request carries only the NPC's id. The NPC object itself is kept in mCurStoneNpc.
        mcr.collect_id = sn.getID();
        mCurStoneNpc = sn;
        ProtocolManager.instance.SendMessage(12901, mcr);
    }
    /// <summary>
    /// 获取具体的Collect
    /// </summary>
    public Config.Collect GetCollect(int id)
    {
        // List.Find returns the first matching row, or the element type's default when none
        // matches.
        return nCollectDataTbl.data.Find( (Config.Collect e) =>{return e.id == id;});
    }
    /// <summary>
    ///  获取矿车刷新配置
    /// </summary>
    public Config.CollectRefreshCfg getRefreshCfg(int id)
    {
        // Same Find lookup as GetCollect, on the refresh table.
        return nCollectRefreshDataTbl.data.Find((Config.CollectRefreshCfg e) => { return e.id == id; });
    }
    /// <summary>
    /// 获取战场配置
    /// </summary>
    public CrossServiceBattleConfig GetCfgByID(int id)
    {
        // Matches on battleType, not on an id column. Callers pass the scene-state type or a
        // register response id, and get null when no row matches.
        for (int i = 0; i < nCSBattleCfg.data.Count; i++)
        {
            if (nCSBattleCfg.data[i].battleType == id)
            {
                return nCSBattleCfg.data[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Builds the queue message. Elapsed seconds are server time minus resp.time, turned into whole
    /// minutes by integer division. For example, 45 s gives 0 and "&lt;1分钟", 150 s gives 2 and
    /// "&lt;2分钟", and 600 s or more shows "10分钟". A negative elapsed, from a resp.time ahead of the
    /// server clock, also shows "&lt;1分钟".
    /// </summary>
    public string WaitTimeForBattle(CrossFightRegisterResp resp)
    {
        string wait = string.Empty;
        // resp.id is looked up against battleType, and the config's battleName goes into the text.
        CrossServiceBattleConfig csb = GetCfgByID(resp.id);
        long elapsed = ManagerTemplate<TimeManager>.instance.CurServerTimeSec() - resp.time;
        string s = string.Empty; 
        if (elapsed >= 0)
        {
            if (elapsed / 60 < 1)
            {
                s = "<1分钟";
            }

            else if (elapsed / 60 < 10)
            {
                s = "<" + (elapsed / 60).ToString() + "分钟";
            }
            else
            {
                s = "10分钟";
            }
            
        }
        else
        {
            s = "<1分钟";

        }
        // The battle name, queue index and estimate are each wrapped in [ffff00]…[-] color tags,
        // on three lines.
        wait = "你正在进入【[ffff00]" + csb.battleName + "[-]】,请稍后\n队列位置:[ffff00]" + resp.index + "[-]\n预计时间:[ffff00]" + s + "[-]";
        return wait;
    }

    /// <summary>
    /// Returns the row matching both id and lv, or null when the table is absent or no row matches.
    /// </summary>
    public GodEquipData GetCfgByIDandLV(int id,int lv)
    {
        if (nRareWearDataTbl != null)
        {
            for (int i = 0; i < nRareWearDataTbl.data.Count; i++)
            {
                if (nRareWearDataTbl.data[i].id == id && nRareWearDataTbl.data[i].lv == lv)
                {
                    return nRareWearDataTbl.data[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// True only when active_status is 1, lv is below max_lv, and the player's god_armor covers
    /// costCurrencys[0].num. With lv 4 of 10, cost 100 and god_armor 120 it is true. An empty cost
    /// list gives false.
    /// </summary>
    public bool ShowRedPointForLoard(GodArmorInfo resp, GodEquipData cfg)
    {
        bool isShow = false;
        if (cfg != null && resp != null&& resp.active_status==1)
        {            
            if(resp.lv < resp.max_lv)
            {                
                if(cfg.costCurrencys.Count>0)
                {
                    isShow = PlayerManager.me.god_armor >= cfg.costCurrencys[0].num;  
                }
            }
        }
        return isShow;
    }
    #region 红包卷
    /// <summary>
    /// Caches the payload and opens MoneyPanel with false, unless the payload is null or
    /// NewbieGuideManager's nIsShow is set.
    /// </summary>
    void NewMoneyCom(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            nMoneyRespList = args[1] as RedEnvelopeInfoResp;
            if (nMoneyRespList != null && !ManagerTemplate<NewbieGuideManager>.instance.nIsShow)
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/MainPanel/MoneyPanel", false);
            }
        }
    }
    #endregion
    #region rareWear
    /// <summary>
    /// Returns the first row with the given id, or null when the table is absent or has none.
    /// </summary>
    public ActiveGodWeaponDataCfg GetActiveRareWeaponCfg(int id)
    {
        if (nActiveRareWeaponCfgTbl != null)
        {
            for (int i = 0; i < nActiveRareWeaponCfgTbl.data.Count; i++)
            {
                if (nActiveRareWeaponCfgTbl.data[i].id == id)
                {
                    return nActiveRareWeaponCfgTbl.data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Like GetCfgByIDandLV but on the practice table: id and lv must both match.
    /// </summary>
    public PraticeGodWeaponDataCfg GetPracticeRareWeaponCfg(int id,int lv)
    {
        if (nPracticeRareWeaponCfgTbl != null)
        {
            for (int i = 0; i < nPracticeRareWeaponCfgTbl.data.Count; i++)
            {
                if (nPracticeRareWeaponCfgTbl.data[i].id == id && nPracticeRareWeaponCfgTbl.data[i].lv==lv)
                {
                    return nPracticeRareWeaponCfgTbl.data[i];
                }
            }
        }
        return null;
    }


    /// <summary>
    /// 获取指定id的修炼配置条数
    /// </summary>
    public int GetTotalRareWeapon(int id)
    {
        // Counts practice rows that share the id. For example, rows for lv 1 to 10 of one id give
        // 10. A missing table gives 0.
        int total = 0;
        if (nPracticeRareWeaponCfgTbl != null)
        {
            for (int i = 0; i < nPracticeRareWeaponCfgTbl.data.Count; i++)
            {
                if (nPracticeRareWeaponCfgTbl.data[i].id == id)
                {
                    total = total + 1;
                }
            }
        }

        return total;
    }
    /// <summary>
    /// Returns the refresh row by id, or null when there is none.
    /// </summary>
    public RefreshGodWeaponDataCfg GetRefreshRareWeaponCfg(int id)
    {
        if (nRefreshRareWeaponCfgTbl != null)
        {
            for (int i = 0; i < nRefreshRareWeaponCfgTbl.data.Count; i++)
            {
                if (nRefreshRareWeaponCfgTbl.data[i].id == id)
                {
                    return nRefreshRareWeaponCfgTbl.data[i];
                }
            }
        }
        return null;
    }
    #endregion
    #endregion

}
