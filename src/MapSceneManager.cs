/*
 * Tracks the map the client is on and the other players seen on it, serving map, transfer, NPC,
 * mask and monster lookups from config tables keyed by curMapID. Server sync messages put nearby
 * players into a pending dictionary of raw PlayerInfo, and the per-frame Update turns at most one
 * of them into a live pooled avatar once it is close enough to the hero. The state handlers for
 * movement, HP, buffs, outlook and stones update the live avatar when one exists. Otherwise they
 * patch the pending PlayerInfo, so the avatar starts with current state when it is built. The
 * scene events wire the pieces in order: SCENE_ENTERED raises SCENE_PREPARED, which registers the
 * tick, and INIT_MAP_GRID builds the path grid from the current map's mask.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using NetProtocol;
using Config;
using Range = Config.Range;
using PrireLin.Managers;
using PrireLin.Interfaces;
using PrireLin;
using Model;
using PureMVC.Patterns;

public class MapSceneManager : ManagerTemplate<MapSceneManager>, ITickObject
{

    /********************************public***********************************/

    public enum WalkType
    {
        MOVE_MOTHOD_STOP = 0,	//停止移动
        MOVE_MOTHOD_FORWARD = 1,	//向前移动
        MOVE_MOTHOD_SKILL_FLY = 2,	//技能飞行
        MOVE_MOTHOD_MOMENT = 3,	//瞬移	
        MOVE_MOTHOD_RUN_BACK = 4,
    }



    /// <summary>
    /// Id of the map currently shown; every getCur* lookup and getCurMapInfo's cache check read it.
    /// </summary>
    static public long curMapID = 0;
    private SceneMonTbl mapMonsterInfoTpl = null;
    private SceneTbl mapInfotpl = null;
    private TransferTbl mapTransformtpl = null;
    private MapMaskInfoTpl mapMaskInfotpl = null;
    private MapResourceInfoTbl mapResourceInfotpl = null;
    private CfgSceneFuncTbl sceneFunctiontpl = null;

    /// <summary>
    /// Reset from the current map's viewPlayerCount in OnSenePrepared, or 20 when no map info was
    /// cached yet.
    /// </summary>
    static public int MaxLimitPlayerCount = 20;
    long LastMoveTime = 0;
    /// <summary>
    /// Starts true, so IsChangingScene reports a scene change until someone calls
    /// SetChangingScene(false).
    /// </summary>
    public bool _isChagS = true;
    public static bool IsChangingScene
    {
        get
        {
            return instance._isChagS;
        }
    }
    public static void SetChangingScene(bool state)
    {
        instance._isChagS = state;
    }
    /// <summary>
    /// Set once per load by OnSceneEntered and cleared by reset; Update does nothing while it is
    /// false.
    /// </summary>
    protected bool isSceneLoaded = false;
    public static bool IsSceneLoaded
    {
        get
        {
            return instance.isSceneLoaded;
        }
    }

    GameObject pLayer;
    public GameObject PlayerLayer
    {
        get
        {
            // GameObject.Find returns null when the layer is absent, so the lookup is retried on
            // every access until the layer exists.
            if (pLayer == null)
            {
                pLayer = GameObject.Find("PlayerLayer");
            }
            return pLayer;
        }
    }


    SimpleAI.Navigation.IPathTerrain pathGrid;
    public static SimpleAI.Navigation.IPathTerrain PathGrid
    {
        get
        {
            return instance.pathGrid;
        }
        set
        {
            instance.pathGrid = value;
        }

    }

    GameObject pathGridObj;
    ObstacleGridComponent blockGridComponent;
    PathGridComponent mapGridComponent;
    public static ObstacleGridComponent BlockGridComponent
    {
        get
        {
            // The grid object is cached once found, but the component is fetched again on every
            // access, so a component added later is still picked up.
            if (instance.pathGridObj == null)
            {
                instance.pathGridObj = GameObject.Find(ResConfig.PATH_GRID_PATH);
            }
            if (instance.pathGridObj != null)
            {
                instance.blockGridComponent = instance.pathGridObj.GetComponent<ObstacleGridComponent>();
            }
            return instance.blockGridComponent;
        }
    }

    public static PathGridComponent MapGridComponent
    {
        get
        {
            if (instance.pathGridObj == null)
            {
                instance.pathGridObj = GameObject.Find(ResConfig.PATH_GRID_PATH);
            }

            if (instance.pathGridObj != null)
            {
                // If the grid object is never found, this keeps returning whatever component was
                // cached before, possibly null.
                instance.mapGridComponent = instance.pathGridObj.GetComponent<PathGridComponent>();
            }
            return instance.mapGridComponent;
        }
    }

    /// <summary>
    /// Loads the six config tables through DataManager; a missing table is logged and the field
    /// stays null.
    /// </summary>
    void InitTPLInfo()
    {
        mapMaskInfotpl = ManagerTemplate<DataManager>.instance.GetData<MapMaskInfoTpl>(ResConfig.TPL_MAP_MASK_INFO);
        if (mapMaskInfotpl == null)
            DaltaVo.LogError("Error: Lost mapMaskInfotpl Config File.", string.Empty);

        mapResourceInfotpl = ManagerTemplate<DataManager>.instance.GetData<MapResourceInfoTbl>(ResConfig.TPL_MAP_RESOURCE_INFO);
        if (mapResourceInfotpl == null)
            DaltaVo.LogError("Error: Lost mapResourceInfotpl Config File.", string.Empty);

        mapInfotpl = ManagerTemplate<DataManager>.instance.GetData<SceneTbl>(ResConfig.TPL_MAP_INFO);
        if (mapInfotpl == null)
            DaltaVo.LogError("Error: Lost mapInfo Config File.", string.Empty);


        mapTransformtpl = ManagerTemplate<DataManager>.instance.GetData<TransferTbl>(ResConfig.TPL_MAP_TRANSFORM);
        if (mapTransformtpl == null)
            DaltaVo.LogError("Error: Lost mapTransform Config File.", string.Empty);


        mapMonsterInfoTpl = ManagerTemplate<DataManager>.instance.GetData<SceneMonTbl>(ResConfig.TPL_MAP_MONSTER_INFO);
        if (mapMonsterInfoTpl == null)
            DaltaVo.LogError("Error: Lost mapMonsterInfoTpl Config File.", string.Empty);

        sceneFunctiontpl = ManagerTemplate<DataManager>.instance.GetData<CfgSceneFuncTbl>(ResConfig.TPL_SCENE_FUNC);
        if (sceneFunctiontpl == null)
            DaltaVo.LogError("Error: Lost sceneFunctiontpl Config File.", string.Empty);
    }


    public GameObject SkillEffectLayer
    {
        get
        {
            // Effects go under the map background's own GameObject, so there is no effect layer
            // until GetMapCreator has found the MapCreator.
            if (MapBG != null)
            {
                return MapBG.gameObject;
            }
            return null;
        }
    }
    MapCreator MapBG;
    public MapCreator GetMapCreator()
    {
        if (MapBG == null)
        {
            GameObject bgObj = GameObject.Find(ResConfig.MAP_PATH);
            if (bgObj != null)
            {
                MapBG = bgObj.GetComponent<MapCreator>();
            }
        }
        return MapBG;
    }



    //地图中所有的玩家信息，呵呵。

    public Dictionary<long, PlayerVO> normaPlayerInfo = new Dictionary<long, PlayerVO>();
    /// <summary>
    /// Players the server reported as in view but not yet built, keyed by player id.
    /// normaPlayerInfo above holds the ones already built, and an id moves from this dictionary to
    /// that one in CreatePlayer.
    /// </summary>
    Dictionary<long, NetProtocol.PlayerInfo> EnterPlayerDict = new Dictionary<long, NetProtocol.PlayerInfo>();

    /// <summary>
    /// Runs each tick once OnSenePrepared has registered this manager, and builds at most one
    /// pending player per call.
    /// </summary>
    public void Update()
    {
        if (!isSceneLoaded)
            return;
        if (EnterPlayerDict.Count == 0)
            return;
        // The cap on built players comes from the user's auto-attack settings, not from
        // MaxLimitPlayerCount.
        if (normaPlayerInfo.Count >= SettingManager.instance.autoAtkData.PlayerCountValue)
            return;
        PlayerInfo info = null;
        // Picks the nearest pending player by grid Manhattan distance, |dx| + |dy|; a player 1000
        // or more cells away is never picked.
        float MinDis = 1000;
        float p_xDis = 0;
        float p_yDis = 0;
        foreach (var m_Player in EnterPlayerDict.Values)
        {
            // Guild and team mates are skipped only when the hero has a guild or team and the
            // matching mask setting is 1.
            if (PlayerManager.me.guild_id > 0 && SettingManager.instance.autoAtkData.IsMaskGuild == 1 && m_Player.guild_id == PlayerManager.me.guild_id)
                continue;
            if (PlayerManager.me.team_id > 0 && SettingManager.instance.autoAtkData.IsMaskTeam == 1 && m_Player.team_id == PlayerManager.me.team_id)
                continue;
            p_xDis = Mathf.Abs(m_Player.pos_x - PlayerManager.heroVO.curGridPos.x);
            p_yDis = Mathf.Abs(m_Player.pos_y - PlayerManager.heroVO.curGridPos.y);
            float curDis = p_xDis + p_yDis;
            if (curDis < MinDis)
            {
                MinDis = curDis;
                info = m_Player;
            }
        }

        if (info == null)
        {
            return;
        }

        // The nearest player must also fall inside a 15-column by 10-row window. With the hero at
        // (50,40), a player at (58,44) gives 8 and 4 and is built; one at (70,41) gives 20 and
        // stays pending even when it is the nearest.
        p_xDis = Mathf.Abs(info.pos_x - PlayerManager.heroVO.curGridPos.x);
        p_yDis = Mathf.Abs(info.pos_y - PlayerManager.heroVO.curGridPos.y);
        if (p_xDis < 15 && p_yDis < 10)
        {
            EnterPlayerDict.Remove(info.id);
            CreatePlayer(info);
        }

    }

    /// <summary>
    /// An avatar that already exists for the id is recycled and reported before a new one is built,
    /// so each player id has at most one live avatar.
    /// </summary>
    void CreatePlayer(PlayerInfo curInitPlayerInfo)
    {


        MapAvatarData data = getAvatarData(curInitPlayerInfo.id);
        if (data != null)
        {
            if (normaPlayerInfo.ContainsKey(curInitPlayerInfo.id))
                normaPlayerInfo.Remove(curInitPlayerInfo.id);

            try
            {
                MapAvatarManager.instance.RecycleAvatar(data, false);
            }
            catch (Exception ex)
            {
                DaltaVo.LogError(ex, string.Empty);
            }

            ErrorLogManager.instance.SendErrorLog("Enter Player Exist!  Delete and recreate!!!!!!!!   info.id: " + curInitPlayerInfo.id);
        }

        // The new avatar is registered with MapAvatarManager and recorded in normaPlayerInfo,
        // which is the count Update checks against its cap.
        data = createPlayer(curInitPlayerInfo);
        MapAvatarManager.instance.addAvatarData(data);
        if (!normaPlayerInfo.ContainsKey(curInitPlayerInfo.id))
            normaPlayerInfo.Add(curInitPlayerInfo.id, data.PlayerVO);
    }

    /// <summary>
    /// Builds a pending player at once, bypassing Update's distance window, count cap and
    /// guild/team filters; an id that is not pending is ignored.
    /// </summary>
    public void CreateATKPlayer(long playerId)
    {
        if (EnterPlayerDict.ContainsKey(playerId))
        {
            NetProtocol.PlayerInfo info = EnterPlayerDict[playerId];
            EnterPlayerDict.Remove(playerId);
            CreatePlayer(info);
        }
    }

    /// <summary>
    /// The guard makes the two events fire once per load. SCENE_PREPARED reaches OnSenePrepared,
    /// which registers the tick, and reset re-arms the guard.
    /// </summary>
    void OnSceneEntered(params object[] args)
    {
        if (!isSceneLoaded)
        {
            isSceneLoaded = true;
            EventManager.instance.DispatchEvent(EventManager.instance, "SCENE_PREPARED");

            EventManager.instance.DispatchEvent(EventManager.instance, "SCENE_INITED");
        }
    }

    void InitMapGrid(params object[] args)
    {
        // The scene's grid (its cell the world's 0.09375, as CameraFollow counts) takes the current
        // map's cells (MapData), and is the PathGrid.
        MapMaskBase md = MapData;
        // All four grid inputs must be set before InitMapGrid builds the grid; PathGrid is read
        // from the component only after that.
        MapGridComponent.columns = md.column;
        MapGridComponent.rows = md.row;
        MapGridComponent.blockedCells = md.mask;
        MapGridComponent.coveredCells = md.cover;
        MapGridComponent.InitMapGrid();
        PathGrid = MapGridComponent.PathGrid;
    }

    /** 地图区域信息 **/
    public static MapMaskBase MapData
    {
        get
        {
            // Resolved again from the tables on every access, with no caching.
            MapMaskBase maskMap = instance.getCurMapMaskInfo();
            return maskMap;
        }
    }


    /** 怪物坐标 **/
    public Rect getCurMapMonsterRect(int monsterID)
    {
        // Takes the first spawn row for this monster on the current map. Lt and rd are opposite
        // corners: lt (10,30) and rd (25,12) give Rect(10, 12, 15, 18), with the origin at rd.y.
        Range range = mapMonsterInfoTpl.data.Find(e => e.monId == monsterID && e.sceneId == curMapID).range;

        return new Rect(range.lt.x, range.rd.y, Mathf.Abs(range.lt.x - range.rd.x), Mathf.Abs(range.lt.y - range.rd.y));

    }

    public Rect GetRangeRect(Range range)
    {

        // Same corner-to-Rect conversion as the monster lookup above, for any range.
        return new Rect(range.lt.x, range.rd.y, Mathf.Abs(range.lt.x - range.rd.x), Mathf.Abs(range.lt.y - range.rd.y));

    }


    public List<SceneMon> getCurMapMonsterRectInfoList(int monsterID = 0)
    {

        // A monsterID of 0 returns every spawn row on the current map.
        return mapMonsterInfoTpl.data.FindAll(e => e.sceneId == curMapID && (e.monId == monsterID || monsterID == 0));

    }

    /** 获取掉落物品的怪物信息 **/
    public Rect getCurMapDropItemRect(int itemID)
    {
        // Finds the spawn row whose drop tables hold the item, then converts its range the same
        // way as getCurMapMonsterRect.
        SceneMon sceneMon = GetDropItemMonster(itemID, curMapID);
        Range range = sceneMon.range;
        return new Rect(range.lt.x, range.rd.y, Mathf.Abs(range.lt.x - range.rd.x), Mathf.Abs(range.lt.y - range.rd.y));
    }

    /// <summary>
    /// Scans both the common and the special drop lists of every row. Break leaves only the
    /// innermost loop, so scanning goes on and the last matching row in table order is returned, or
    /// null when none match.
    /// </summary>
    public SceneMon GetDropItemMonster(int itemID, long sceneID)
    {
        SceneMon sceneInfo = null;
        foreach (var sm in mapMonsterInfoTpl.data)
        {
            foreach (var rewardData in sm.commonDropGoods)
            {
                foreach (var dest in rewardData.rewardInfoDest)
                {
                    foreach (var data in dest.lists)
                    {
                        if (data.itemId == itemID && sm.sceneId == sceneID)
                        {
                            sceneInfo = sm;
                            break;
                        }
                    }
                }
            }
            foreach (var rewardData in sm.specDropGoods)
            {
                foreach (var dest in rewardData.rewardInfoDest)
                {
                    foreach (var data in dest.lists)
                    {
                        if (data.itemId == itemID && sm.sceneId == sceneID)
                        {
                            sceneInfo = sm;
                            break;
                        }
                    }
                }
            }
        }
        return sceneInfo;
    }


    //根据monster id 获取场景下的刷怪坐标信息包括坐标配置
    public SceneMon GetSceneMonsterInfo(long monsterID, long sceneID)
    {
        // Unlike the monster rect lookups, the scene is given by the caller rather than read from
        // curMapID.
        return mapMonsterInfoTpl.data.Find(e => e.monId == monsterID && e.sceneId == sceneID);
    }


    /** 获取当前地图暗雾地图资源ID **/
    public MapMaskBase getCurMapMaskInfo()
    {
        return getMapMaskInfo(curMapID);
    }


    public CfgSceneFunc getSceneFuncCfg(int type)
    {
        // Returns the first scene-function row of this type, across all maps.
        return sceneFunctiontpl.data.Find(e => e.type == type); ;
    }


    /** 根据地图ID 获取地图暗雾信息表信息
 */
    public MapMaskBase getMapMaskInfo(long mapid)
    {
        // Goes from scene to maskId, then from maskId to both the mask row and the resource row;
        // each missing link is logged.
        SceneTemplate mapInfo = getMapInfo(mapid);
        if (mapInfo == null)
        {
            DaltaVo.LogError("------------>lost SceneTemplate: mapid= " + mapid, string.Empty);
        }
        MapMaskBase maskMap = mapMaskInfotpl.tpls.Find(e => e.maskID == mapInfo.maskId);
        if (maskMap == null)
        {
            DaltaVo.LogError("------------>lost MapMaskBase: maskId= " + mapInfo.maskId, string.Empty);
        }
        MapResourceInfo mapRes = mapResourceInfotpl.data.Find(e => e.maskId == mapInfo.maskId);

        if (mapRes == null)
        {
            DaltaVo.LogError("------------>lost MapMaskBase: resId= " + mapInfo.resId, string.Empty);
        }
        // The image grid and size fields are written onto the mask table's own entry, so every
        // later lookup of this mask sees them.
        maskMap.imgColumnNum = mapRes.imgColumnNum;
        maskMap.imgRowNum = mapRes.imgRowNum;
        maskMap.width = mapRes.width;
        maskMap.height = mapRes.height;
        maskMap.smallHeight = mapRes.smallHeight;
        maskMap.smallWidth = mapRes.smallWidth;



        return maskMap;
    }


    SceneTemplate curMapInfo = null;
    public short myHonorNumber;
    /** 获取当前地图信息
     */
    public SceneTemplate getCurMapInfo()
    {
        // The cached scene is reused while its sceneId matches curMapID and looked up again after
        // a map change; a null result is not cached, so the search repeats.
        if (curMapInfo != null)
        {
            if (curMapInfo.sceneId == curMapID)
            {
                return curMapInfo;
            }
            else
            {
                curMapInfo = getMapInfo(curMapID);
                return curMapInfo;
            }


        }
        else
        {
            curMapInfo = getMapInfo(curMapID);
            return curMapInfo;
        }
    }

    public NpcPosition getCurMapNpcPos(int npcID)
    {
        // Looks the scene up directly instead of through the getCurMapInfo cache.
        SceneTemplate sceneInfo = getMapInfo(curMapID);
        return sceneInfo.npc.Find(e => e.npcDocId == npcID);
    }



    /** 获取当前地图传送点位置 */
    public Rect getCurMapTransferRect(int transferID)
    {
        // Uses the first transfer whose id matches, among those listed for the current map.
        Range range = getCurTransformInfo().Find(e => e.transferId == transferID).currentRange;

        return new Rect(range.lt.x, range.rd.y, Mathf.Abs(range.lt.x - range.rd.x), Mathf.Abs(range.lt.y - range.rd.y));
    }


    /** 获取当前地图传送信息 */
    public List<TransferTemplate> getCurTransformInfo()
    {
        // The scene's elem list holds transfer ids; each is resolved in order, and an id with no
        // transfer row adds a null entry.
        List<int> transData = getMapInfo(curMapID).elem;
        List<TransferTemplate> transferList = new List<TransferTemplate>();
        for (int i = 0; i < transData.Count; i++)
        {
            TransferTemplate transData2 = getMapTransformInfo(transData[i]);
            transferList.Add(transData2);
        }

        return transferList;
    }

    /** 获取地图信息
 */
    public SceneTemplate getMapInfo(long mapid)
    {
        // Returns null while the scene table failed to load, instead of searching it.
        if (mapInfotpl == null)
            return null;
        return mapInfotpl.data.Find(e => e.sceneId == mapid);
    }


    /** 获取地图传送信息
    */
    public TransferTemplate getMapTransformInfo(long transferId)
    {
        return mapTransformtpl.data.Find(e => e.transferId == transferId);
    }

    public List<SceneMon> getSceneMonList(long sceneid)
    {
        List<SceneMon> list = new List<SceneMon>();
        // Collects every spawn row for the scene, keeping the table's order.
        foreach (SceneMon smon in mapMonsterInfoTpl.data)
        {
            if (smon.sceneId == sceneid)
                list.Add(smon);
        }
        return list;
    }
    /// <summary>
    /// Pairs an NPC's template with its placement on a given scene.
    /// </summary>
    public class NPCMapInfo
    {
        public NpcTemplate cfg;
        public NpcPosition position;
    }
    public List<NPCMapInfo> getSceneNPClist(long sceneid)
    {
        List<NPCMapInfo> list = new List<NPCMapInfo>();

        // Each NPC placement is paired with its template from NpcManager.
        List<NpcPosition> li = getMapInfo(sceneid).npc;
        foreach (NpcPosition np in li)
        {
            NPCMapInfo npc = new NPCMapInfo();
            NpcTemplate nptpl = NpcManager.instance.getNpcData(np.npcDocId);
            npc.cfg = nptpl;
            npc.position = np;
            list.Add(npc);
        }
        return list;
    }


    //获取场景中的所有Avatar
    public MapAvatarData getAvatarData(long playerid, PlayerData.PlayerType playerType)
    {
        // Only avatars already built are found; pending players in EnterPlayerDict return null
        // here.
        return MapAvatarManager.instance.getAvatarData(playerid, playerType);
    }
    public MapAvatarData getAvatarData(long id)
    {
        return MapAvatarManager.instance.getAvatarData(id, PlayerData.PlayerType.Player);
    }

    //更新所有玩家头顶信息
    public void UpdatePlayersHeader()
    {
        // Rebuilds the overhead name of each live scene player that has a view.
        List<MapAvatarData> players = MapAvatarManager.instance.getScenePlayers(true);
        foreach (MapAvatarData player in players)
        {
            if (player != null && player.PlayerView != null)
            {
                player.PlayerView.UpdatePlayerName();
            }
        }
    }

    public static bool IsInGuildManorScene
    {
        get
        {
            // Reads the scene type of the cached current map info.
            return instance.getCurMapInfo().sceneType == (int)SceneTemplate.SceneType.GUILD_MANOR;
        }
    }

    public static bool IsInCampWarScene
    {
        get
        {
            // True for either camp war or top war scene types.
            return instance.getCurMapInfo().sceneType == (int)SceneTemplate.SceneType.CAMP_WAR || instance.getCurMapInfo().sceneType == (int)SceneTemplate.SceneType.TOPWAR;
        }
    }

    void InitProtoListen()
    {
        // Each message id is bound to one handler here and unbound in OnDispose; the handlers read
        // a status code from args[0] and the response from args[1].
        ProtocolManager.instance.AddProtocolListener(12404, _OnUpdatePlayerState);
        ProtocolManager.instance.AddProtocolListener(12101, _OnPlayerSyn);
        ProtocolManager.instance.AddProtocolListener(12301, _OnPlayerMove);
        ProtocolManager.instance.AddProtocolListener(12506, _OnPlayerStoneChangeResp);
        ProtocolManager.instance.AddProtocolListener(12106, _OnPlayerOutlookChange);
        ProtocolManager.instance.AddProtocolListener(12004, _OnUpdatePlayerHP);
        ProtocolManager.instance.AddProtocolListener(12420, _OnAddPlayerBuff);
        ProtocolManager.instance.AddProtocolListener(12421, _OnRemovePlayerBuff);
        ProtocolManager.instance.AddProtocolListener(12507, MapPlayerPkHonorChange);
    }

    void OnSenePrepared(params object[] args)
    {
        // curMapInfo is only the cached result of getCurMapInfo, so the limit falls back to 20 if
        // that was never called for this map.
        if (curMapInfo != null)
        {
            MaxLimitPlayerCount = curMapInfo.viewPlayerCount;
        }
        else
        {
            MaxLimitPlayerCount = 20;
        }
        // From here the engine calls Update every tick.
        ZALMERIOBaseEngine.AddTickObject(instance);
    }

    /// <summary>
    /// Acts only while the current scene id is 5010002; it stores the honor number on a pending
    /// player, or on myHonorNumber for the hero, and passes it to the main menu panel.
    /// </summary>
    void MapPlayerPkHonorChange(params object[] args)
    {
        MapPlayerPkHonorChangeResp resp = args[1] as MapPlayerPkHonorChangeResp;
        if (MapSceneManager.instance.getCurMapInfo().sceneId == 5010002)
        {
            if (EnterPlayerDict.ContainsKey(resp.player_id))
            {
                EnterPlayerDict[resp.player_id].pk_honor = resp.number;
            }
            if (resp.player_id == PlayerManager.me.id)
            {
                myHonorNumber = resp.number;
            }


            UIManager.instance.MainMenuUI.playerInfoMenuGroup.kingofPkPanel.SetHonor(resp);
        }
    }



    /// <summary>
    /// The hero is skipped. A live avatar gets each buff added to its buff data and shown, with one
    /// view refresh after the loop.
    /// </summary>
    void _OnAddPlayerBuff(params object[] args)
    {
        MapObjAddEffectResp resp = args[1] as MapObjAddEffectResp;
        ObjEffectInfo info = resp.effects;
        if (PlayerManager.instance.isMe(info.obj_id, (PlayerData.PlayerType)info.obj_type))
            return;
        MapAvatarData data = getAvatarData(info.obj_id, (PlayerData.PlayerType)info.obj_type);
        if (data != null)
        {
            foreach (EffectInfo effectInfo in info.effect_infos)
            {
                PlayerBuffInfo playerBuffInfo = new PlayerBuffInfo();
                playerBuffInfo.buffid = effectInfo.effect_id;
                playerBuffInfo.buffcid = effectInfo.effect_cid;
                Buffcfg buffcfg = PlayerManager.instance.GetBuffCfg(playerBuffInfo.buffcid);
                data.PlayerVO.buffVO.addBuff(playerBuffInfo.buffid, playerBuffInfo, buffcfg);
                MapBuffItemManager.instance.ShowBuffEffect(data, buffcfg, playerBuffInfo);
            }
            data.PlayerView.UpdateBuffViewEffect();
        }
        else if (EnterPlayerDict.ContainsKey(info.obj_id))
        {
            PlayerInfo playerInfo = EnterPlayerDict[info.obj_id];
            if (playerInfo != null)
            {
                //player_enter里面没有buff信息这里二次添加一下buff信息
                List<EffectInfo> list = new List<EffectInfo>(playerInfo.effects);
                foreach (EffectInfo effectInfo in info.effect_infos)
                {
                    bool isContain = false;
                    foreach (EffectInfo ieffectInfo in playerInfo.effects)
                    {
                        if (effectInfo.effect_id == ieffectInfo.effect_id)
                        {
                            isContain = true;
                        }
                    }
                    if (!isContain)
                    {
                        list.Add(effectInfo);
                    }
                }
                playerInfo.effects = list.ToArray();
            }
        }
    }

    /// <summary>
    /// Unlike the add handler, the hero is not skipped, so its own avatar loses buffs here as well.
    /// </summary>
    void _OnRemovePlayerBuff(params object[] args)
    {
        MapObjDelEffectResp resp = args[1] as MapObjDelEffectResp;
        MapAvatarData data = getAvatarData(resp.obj_id, (PlayerData.PlayerType)resp.obj_type);
        if (data != null)
        {
            foreach (long buffid in resp.effect_ids)
            {
                data.PlayerVO.buffVO.removeBuff(buffid);
            }

            data.PlayerView.UpdateBuffViewEffect();
        }
        else if (EnterPlayerDict.ContainsKey(resp.obj_id))
        {
            PlayerInfo playerInfo = EnterPlayerDict[resp.obj_id];
            if (playerInfo != null)
            {
                // For each id, only the first matching effect is removed from the copy, and the
                // array is then rebuilt from it.
                List<EffectInfo> effectInfos = new List<EffectInfo>(playerInfo.effects);
                foreach (long buffId in resp.effect_ids)
                {
                    foreach (EffectInfo effect in playerInfo.effects)
                    {
                        if (buffId == effect.effect_id)
                        {
                            effectInfos.Remove(effect);
                            break;
                        }
                    }
                }
                playerInfo.effects = effectInfos.ToArray();
            }
        }
    }


    /// <summary>
    /// Only a zero status code is handled; other codes are dropped without logging.
    /// </summary>
    void _OnUpdatePlayerHP(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            MapObjRegainHpResp resp = args[1] as MapObjRegainHpResp;

            MapAvatarData data = getAvatarData(resp.obj_id, (PlayerData.PlayerType)resp.obj_type);
            if (data != null)
            {
                PlayerVO vo = data.PlayerVO;
                // The gain is the new value minus the old one. Going from 800 to 950 gives +150,
                // which pops a green number over the hero only.
                int hpchange = resp.obj_cur_hp - (vo.curHP);
                vo.curHP = resp.obj_cur_hp;
                vo.maxHP = resp.obj_max_hp;
                data.PlayerView.UpdateBlood();
                if (hpchange > 0)
                {
                    // A gain whose source is the task type with id 10007 shows no popup.
                    if (resp.from_type != (int)MapObjRegainHpResp.FromType.TYPE_TASK || resp.from_id != 10007L)
                    {
                        if (PlayerManager.instance.isMe(vo))
                        {
                            ZALMERIOBaseEngine.AddTickObject(new NumberPopupEffectAction(data, hpchange, NumberEffectView.ColorType.green));
                        }
                    }
                }
            }
            else
            {
                // Pending players are patched only when the object type is 1.
                if (resp.obj_type == 1 && EnterPlayerDict.ContainsKey(resp.obj_id))
                {
                    PlayerInfo playerInfo = EnterPlayerDict[resp.obj_id];
                    if (playerInfo != null)
                    {
                        playerInfo.hp = resp.obj_cur_hp;
                        playerInfo.hp_lim = resp.obj_max_hp;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Adds newly visible players to the pending dictionary and removes players that left view,
    /// whether they are pending or live.
    /// </summary>
    private void _OnPlayerSyn(params object[] args)
    {
        if ((int)args[0] == 0)
        {

            MapPlayerSynResp resp = args[1] as MapPlayerSynResp;
            if (resp.player_enter_infos.Length > 0)
            {
                foreach (PlayerInfo item in resp.player_enter_infos)
                {
                    // The hero is never queued, and an id that is already pending keeps its first
                    // PlayerInfo.
                    if (PlayerManager.me.id == item.id)
                        continue;

                    if (!EnterPlayerDict.ContainsKey(item.id))
                    {
                        EnterPlayerDict.Add(item.id, item);
                    }
                }
            }


            if (resp.del_player_ids.Length > 0)
            {

                foreach (long id in resp.del_player_ids)
                {
                    if (EnterPlayerDict.ContainsKey(id))
                    {
                        EnterPlayerDict.Remove(id);
                    }
                    MapAvatarData data = getAvatarData(id, PlayerData.PlayerType.Player);
                    if (data != null)
                    {
                        // The hero's own avatar is never recycled here; the attempt is reported
                        // instead.
                        if (data.AvatarID != PlayerManager.me.id)
                        {
                            MapAvatarManager.instance.RecycleAvatar(data, false);
                            if (normaPlayerInfo.ContainsKey(id))
                                normaPlayerInfo.Remove(id);
                        }
                        else
                        {
                            ErrorLogManager.instance.SendErrorLog("MapSceneManager Try to destory Hero Error");
                        }

                    }

                }
            }
        }
        else
        {
            ErrorLogManager.instance.SendErrorLog("MapSceneManager _OnPlayerSys Error");
        }
    }


    MapAvatarData createPlayer(PlayerInfo info)
    {
        // The pooled object is named from the id and the type name, so player 1234 becomes
        // "1234Player". It stays inactive when it leaves this method.
        string id = info.id.ToString() + PlayerData.PlayerType.Player.ToString();
        GameObject go = Pool.Get(PlayerData.PlayerType.Player.ToString(), ResConfig.MAP_PLAYER_VIEW, null);
        go.SetActive(false);
        go.name = id;
        PlayerVO vo = go.GetComponent<PlayerVO>();
        vo.InitData(info);
        MapAvatarData data = MapAvatarData.CreateAvatarData(vo, go, false);
        return data;
    }

    private void _OnPlayerMove(params object[] args)
    {
        MapPlayerWalkResp resp = args[1] as MapPlayerWalkResp;

        //如果是主角直接返回

        if (PlayerManager.instance.isMe(resp.player_id, PlayerData.PlayerType.Player))
        {
            return;
        }

        // Skill flight, instant moves and run-back are ignored here, and the avatar keeps its
        // current target.
        if (resp.mode == (int)WalkType.MOVE_MOTHOD_SKILL_FLY || resp.mode == (int)WalkType.MOVE_MOTHOD_MOMENT
           || resp.mode == (int)WalkType.MOVE_MOTHOD_RUN_BACK)
            return;
        MapAvatarData data = getAvatarData(resp.player_id, PlayerData.PlayerType.Player);
        if (data != null)
        {
            PlayerVO vo = data.PlayerVO;
            // Sets a target cell and duration instead of moving the avatar, so the view moves
            // toward it over infoSpeed.
            vo.toGridPos = new Vector2(resp.pos_x, resp.pos_y);
            vo.synDirection = resp.dir;
            vo.toGridTime = vo.infoSpeed;
            vo.IsMoveStop = resp.mode;
        }
        else
        {
            if (EnterPlayerDict.ContainsKey(resp.player_id))
            {
                PlayerInfo playerInfo = EnterPlayerDict[resp.player_id];
                if (playerInfo != null)
                {
                    playerInfo.pos_x = resp.pos_x;
                    playerInfo.pos_y = resp.pos_y;
                    playerInfo.dir = resp.dir;
                }
            }
        }


    }


    private void _OnUpdatePlayerState(object[] p)
    {
        MapRefreshObjResp resp = p[1] as MapRefreshObjResp;


        // Only object type 1 is handled; other object types are ignored.
        if (resp.obj_type == 1)
        {
            MapAvatarData data = getAvatarData(resp.obj_id, (PlayerData.PlayerType)resp.obj_type);
            if (data != null)
            {
                if (resp.status == (int)MapRefreshObjResp.Status.STATUS_DEAD)
                {	//死亡
                    data.PlayerView.ChangeAction(PlayerAniConifg.actionStatus.DIE, false);
                }
                else if (resp.status == (int)MapRefreshObjResp.Status.STATUS_ALIVE)
                {
                    if (resp.behaviour == (int)MapRefreshObjResp.Behaviour.BEHAVIOUR_RELIVE || resp.behaviour == (int)MapRefreshObjResp.Behaviour.BEHAVIOUR_REGAIN_LIFE)
                    {
                        data.PlayerVO.curHP = resp.cur_hp;
                        data.PlayerVO.maxHP = resp.max_hp;
                        // On revive the avatar is placed directly on its cell, and the target cell
                        // is set equal to it so that no walk is interpolated.
                        data.AvatarView.transform.position = MapSceneManager.PathGrid.GetPathNodePos(resp.pos_x, resp.pos_y);
                        data.PlayerVO.curGridPos = new Vector2(resp.pos_x, resp.pos_y);
                        data.PlayerVO.toGridPos = data.PlayerVO.curGridPos;
                        data.PlayerView.Realive();
                        if (resp.obj_id == PlayerManager.me.id)
                        {
                            // For the hero only, a revive effect plays and FightManager is reset.
                            ZALMERIOBaseEngine.AddTickObject(new PlayerBodyUEffectAction(data.PlayerView.UEffectLayer, PlayerBodyUEffectAction.EffectType.Revive));
                            FightManager.instance.Reset();//这里清除AI
                        }
                    }
                }
            }
            else
            {
                if (EnterPlayerDict.ContainsKey(resp.obj_id))
                {
                    PlayerInfo playerInfo = EnterPlayerDict[resp.obj_id];
                    if (playerInfo != null)
                    {
                        if (resp.status == (int)MapRefreshObjResp.Status.STATUS_DEAD)
                        {	//死亡
                            // A pending player that dies keeps its position; only hp is set to 0.
                            playerInfo.hp = 0;
                        }
                        else if (resp.status == (int)MapRefreshObjResp.Status.STATUS_ALIVE)
                        {
                            if (resp.behaviour == (int)MapRefreshObjResp.Behaviour.BEHAVIOUR_RELIVE || resp.behaviour == (int)MapRefreshObjResp.Behaviour.BEHAVIOUR_REGAIN_LIFE)
                            {
                                playerInfo.hp = resp.cur_hp;
                                playerInfo.hp_lim = resp.max_hp;
                                playerInfo.pos_x = resp.pos_x;
                                playerInfo.pos_y = resp.pos_y;
                            }
                        }
                    }
                }
            }
        }


    }



    /** 玩家外形变化 */
    private void _OnPlayerOutlookChange(params object[] args)
    {
        MapOutlookChangeResp resp = args[1] as MapOutlookChangeResp;
        MapAvatarData data = getAvatarData(resp.player_id);
        if (data != null)
        {
            // After the outlook data is updated, the EQUIP_CHANGE notification and
            // ROLE_OUTLOOK_UPDATE event are sent.
            foreach (OutlookPopertyList outlook in resp.outlook_property)
            {
                data.PlayerVO.UpdateOutlookData(outlook);
            }
            //这里发了之后武器和套装才会更新
            Facade.Instance.SendNotification("EQUIP_CHANGE");
            EventManager.instance.DispatchEvent(MapSceneManager.instance, "ROLE_OUTLOOK_UPDATE");
        }
        else
        {
            if (EnterPlayerDict.ContainsKey(resp.player_id))
            {
                PlayerInfo playerInfo = EnterPlayerDict[resp.player_id];
                if (playerInfo != null)
                {
                    // Merges by property_id: a match has its cfg, fashion and extra data
                    // overwritten in place, and a new property is appended.
                    List<OutlookPopertyList> propertyList = new List<OutlookPopertyList>(playerInfo.outlook_property);
                    foreach (OutlookPopertyList outlook in resp.outlook_property)
                    {
                        bool isContain = false;
                        for (int i = 0; i < propertyList.Count; i++)
                        {
                            OutlookPopertyList pro = propertyList[i];
                            if (pro.property_id == outlook.property_id)
                            {
                                pro.cfg_id = outlook.cfg_id;
                                pro.fashion_id = outlook.fashion_id;
                                pro.extra_data = outlook.extra_data;
                                isContain = true;
                                break;
                            }
                        }
                        if (!isContain)
                        {
                            propertyList.Add(outlook);
                        }
                    }
                    playerInfo.outlook_property = propertyList.ToArray();
                }
            }
        }

    }

    private void _OnPlayerStoneChangeResp(params object[] args)
    {
        MapPlayerStoneChangeResp resp = args[1] as MapPlayerStoneChangeResp;

        // Stores the stone count on the live avatar, or on the pending PlayerInfo when none is
        // built.
        MapAvatarData data = getAvatarData(resp.player_id);
        if (data != null)
        {
            data.PlayerVO.UpdateMine(resp.number);
        }
        else
        {
            if (EnterPlayerDict.ContainsKey(resp.player_id))
            {
                PlayerInfo playerInfo = EnterPlayerDict[resp.player_id];
                if (playerInfo != null)
                {
                    playerInfo.mine = resp.number;
                }
            }
        }

    }

    /// <summary>
    /// Empties both player dictionaries and re-arms the scene-loaded guard. The tick object is not
    /// removed here; OnDispose removes it.
    /// </summary>
    public void reset()
    {
        if (GetMapCreator() != null)
        {
            GetMapCreator().Reset();
        }
        normaPlayerInfo.Clear();
        EnterPlayerDict.Clear();
        isSceneLoaded = false;
    }

    public static int CurPlayerCount
    {
        get
        {
            // Packs two counts into one number, with pending players in the low digits and built
            // players as millions. For example, 3 pending and 2 built give 2000003.
            int count = instance.EnterPlayerDict.Count + instance.normaPlayerInfo.Count * 1000000;

            return count;
        }
    }

    protected override void OnInit()
    {
        // The config tables are loaded before the listeners are registered.
        SetDisposeOrder((int)DoneType.DESTROY_SCENE);
        InitTPLInfo();
        InitProtoListen();
        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_ENTERED", OnSceneEntered);
        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_PREPARED", OnSenePrepared);
        EventManager.instance.AddEventListener(EventManager.instance, "INIT_MAP_GRID", InitMapGrid);
    }

    protected override void OnDispose()
    {


        // Removes the YPositionSort component from the player layer, then the tick, before reset
        // clears the player data.
        if (PlayerLayer != null)
        {
            GameObject.Destroy(PlayerLayer.GetComponent<YPositionSort>());
        }
        ZALMERIOBaseEngine.RemoveTickObject(instance);
        reset();
        ProtocolManager.instance.RemoveProtocolListener(12404, _OnUpdatePlayerState);
        ProtocolManager.instance.RemoveProtocolListener(12101, _OnPlayerSyn);
        ProtocolManager.instance.RemoveProtocolListener(12301, _OnPlayerMove);
        ProtocolManager.instance.RemoveProtocolListener(12506, _OnPlayerStoneChangeResp);

		ProtocolManager.instance.RemoveProtocolListener(12106, _OnPlayerOutlookChange);
        ProtocolManager.instance.RemoveProtocolListener(12004, _OnUpdatePlayerHP);
        ProtocolManager.instance.RemoveProtocolListener(12420, _OnAddPlayerBuff);
        ProtocolManager.instance.RemoveProtocolListener(12421, _OnRemovePlayerBuff);
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_ENTERED", OnSceneEntered);
        EventManager.instance.RemoveEventListener(EventManager.instance, "INIT_MAP_GRID", InitMapGrid);
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_PREPARED", OnSenePrepared);

        ProtocolManager.instance.RemoveProtocolListener(12507, MapPlayerPkHonorChange);

    }
}
