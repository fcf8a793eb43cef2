/*
 * Acts as the client-side hub for dungeon, boss, floor, team and encounter state. OnInit loads the
 * config tables and then registers protocol and event handlers. Each handler takes the decoded
 * response from args[1], caches it in a field, and may refresh an open panel or a red point.
 * Public query methods combine the tables with these cached responses, so they only give
 * meaningful results after the matching message has arrived; mainChapterInfo and
 * mainDungeonInfoList in particular are dereferenced without null checks. LoadScene runs on every
 * SCENE_PREPARED event and picks the in-scene panel, replays deferred panels and releases queued
 * encounter prompts. OnDispose removes the listeners and resets the per-session flags.
 */
using System;
using System.Collections.Generic;
using JsonFx.Json;
using PrireLin.Managers;
using Config;
using NetProtocol;
using PureMVC.Interfaces;
using UnityEngine;
using PureMVC.Patterns;

/// <summary>
/// Singleton reached through ManagerTemplate&lt;DungeonManager&gt;.instance, which several methods
/// here also use to call back into this same instance.
/// </summary>
public class DungeonManager : ManagerTemplate<DungeonManager> {
    
    /// <summary>
    /// Dungeon rows loaded in OnInit. A dungeonId can appear on several rows that differ by
    /// dungeonLayer, so GetDungeonData returns the first of them, while GetDungeonFloorPassAward
    /// matches both fields.
    /// </summary>
    private DungeonTbl _dungeonTBL;
    

    public bool isWorldBossOpened;
    /// <summary>
    /// Cleared in place and refilled on each DungeonInfoResp with the entries whose dungeon_type is
    /// 1003; outside references to this list see the new contents.
    /// </summary>
    public List<DungeonDetailInfo> DungeonFloorInfoList = new List<DungeonDetailInfo>();

    /// <summary>
    /// Cleared and refilled like DungeonFloorInfoList, but with dungeon_type 1001 entries.
    /// bossNewTimece walks it to decide the boss red point.
    /// </summary>
    public List<DungeonDetailInfo> BossInfoList = new List<DungeonDetailInfo>();
    /// <summary>
    /// Rebuilt as a new list on every DungeonInfoResp, holding every entry of that response.
    /// </summary>
    private List<DungeonDetailInfo> dungeonInfoList;
    /// <summary>
    /// Entries whose dungeon template has chapter &gt; 0. It stays null until the first
    /// DungeonInfoResp arrives, and getDungeonInfo, DungeonHasPassed(int) and
    /// GetCurrentActiveDungeonID index it directly.
    /// </summary>
    private List<DungeonDetailInfo> mainDungeonInfoList;
    public bool IsAtDungeon;
    /// <summary>
    /// Set from the dungeon_id of the latest DungeonAccmplishedResp.
    /// </summary>
    public int completedDungeonID;
    /// <summary>
    /// Set to true when the accomplished message arrives and back to false on enter or leave.
    /// PlayQuitDungeonBT only sends the quit request while it is true.
    /// </summary>
    public bool IsDungeonOver;
    /// <summary>
    /// Latest DungeonMainLineInfoResp. Chapter queries such as isPassMainDungeon, getChapterInfo
    /// and GetMaxChapter read it without a null check, so that message must arrive before they are
    /// called.
    /// </summary>
    public DungeonMainLineInfoResp mainChapterInfo;
    /// <summary>
    /// Floor number shown to the player: ReceiveFloorUpdateInfo stores the server layer plus one,
    /// so layer 0 becomes floor 1.
    /// </summary>
    public int mCurFloor;

    /// <summary>
    /// Read by ReceiveFloorState for the floor red point and by getDungeonChallengeCountByType(25).
    /// </summary>
    public DungeonChonglouStateResp chongLouStateResp;

    public DungeonBossTimesResp bossTimeResp;
    public DungeonMainLineOneKeyResp nMainLineOneKeyResp;
    public DungeonChonglouBuffResp nDungeonChonglouBuffResp;

    public BuyStaResp nBuyStaResp;
    public BuyStaDataTbl nBuyStaDataTbl;

    /// <summary>
    /// Read by GetFinishTime; that method dereferences it, so the state-time message must come
    /// first.
    /// </summary>
    public DungeonStateTimeResp nStateTimeResp;

    public ExpTemplateTbl nExpTemplateTbl;
    public GetMyPracticeInfoResp nMyPracticeInfoResp;
    /// <summary>
    /// Set to true whenever a GetMyPracticeInfoResp arrives; nothing in this class clears it.
    /// </summary>
    public bool IsUpdateMyPracticeInfo=false;
    public GetPracticeInfoResp nPracticeInfo;
    public GetPracticePlayerDetailResp nPracticePlayerDetailResp;
    /// <summary>
    /// Set to true when practice player details arrive; like IsUpdateMyPracticeInfo, this class
    /// never resets it.
    /// </summary>
    public bool IsUpdatePlayerDetail=false;

    public BuyDungeonPracticeDataTbl nBuyPracticeDataTbl;
    public EnergyBuyDataTbl _enerybuyTbl;

    public DungeonFirstPassAwardResp nFirstPassAward;
    public ActiveSceneTimeTbl nActiveSceneTimeTbl;
    public MapBossCountResp nMapBossExCount;
    public CampBossStateResp nCBSR;

    public OutdoorLineInfoResp mOLIR;
    public BossSearchDataTbl nBSDTbl;
    public OutdoorMapBossCountResp nOmbc;

    public TeamBossDataTbl nTeamBossTbl;
    public CfgadventureTbl _nEncounterTbl;
    public AdventureQueryAllResp nEncounterResp;
    public DungeonChallengecfgTbl _nDungeonChallengeTbl;
    public DungeonExtraDataResp nDungeonExtraResp;
    /// <summary>
    /// Page most recently requested by EncouterPageInfoReq, so the same page can be re-requested
    /// after a successful energy purchase.
    /// </summary>
    private byte mLastPage = 0;

    /// <summary>
    /// Makes the first floor update after startup store the floor without sending
    /// DUNGEONS_FLOOR_UPDATE.
    /// </summary>
    private bool isFirstFloor = true;
    public int daily_times;
    public int roleEnterMaxTimes;
    private List<MonProgreeInfo> monProInfoList;

    /// <summary>
    /// allMaxMonNum and allCurMonNum hold the totals that FlushDungeonProgressTip recomputes from
    /// the latest progress list.
    /// </summary>
    public int allMaxMonNum;
    public int allCurMonNum;
    public int nCurIdDungeon;
    /// <summary>
    /// getBossValue searches this template's bossValues; while it is null that method returns 0.
    /// </summary>
    public DungeonTemplate mDt;
    public DungeonDetailInfo mDdi;

    /// <summary>
    /// Mirrors the bool sent with the SAO_DANG_START event. While it is true, new encounter prompts
    /// are queued in WaitEncounterList instead of being shown.
    /// </summary>
    private bool isSaoDanging = false;

    /// <summary>
    /// Copied from extra_1 of each DungeonExtraDataResp.
    /// </summary>
    public short EncounterEnergy;

    //对战boss
    public WorldBossOpenStateResp nWBOSR;
    public WorldBossRankResp nWBRR;
    public DataWorldBossOpenTbl nDWBOTTbl;
    public
    DataWorldBossPanelInfoTbl nWorldBossPanelTbl;

    public DataWorldBossDamageAwardTbl nWorldBossRewardTbl;

    public long nThreeTime;
    public PlayerTeam2InfoResp nMyTeamInfo;
    public PlayerTeam2TimesResp nTeamTimes;
    public Dictionary<long,PlayerTeam2MemberInfo> nPlayerTeamMemberInfoList =new Dictionary<long, PlayerTeam2MemberInfo>();
    public DungeonTeamBossStateResp nDungeonTeamStateResp;
    public DungeonWaveInfoResp nDungeonWaveInfoResp;
	
	public MainLineFirstPassResp nMainLineFirstPassResp;
	
	public DungeonAccmplishedResp nDungeonAccomplishedResp;

    public ChonglouBuffDataTbl nChonglouBuffData;
    //金矿数据
    public GoldenMineTimesResp timesResp;
    public GoldenMineStateResp stateResp;
    public PkSceneStageResp pkSceneStageResp;
    public PkSceneRewardResp pkSceneRewardResp; 
    public PkScenePlayerCountResp pkScenePlayerCountResp;

    /// <summary>
    /// IndexTime and IndexDp are the cached finish time and the fallback call counter used by
    /// GetFinishTime.
    /// </summary>
    public long IndexTime;
    public long IndexDp;

    /// <summary>
    /// These four click flags are read by UpdateShineFor_RiChang. Once a flag is true, its red
    /// point stays off regardless of server state.
    /// </summary>
    public bool iS_GWGC_Click;
    public bool iS_SJBS_Click;
    public bool is_BSZJ_Click;
    public bool is_HHSY_Click;

    public DungeonAdventureInfoResp _encounterLeftInfoResp;

    public Dictionary<int, int> mLastBTnum = new Dictionary<int, int>();
    /// <summary>
    /// Panel data to reopen DungeonsPanel or FloorPanel with. LoadScene consumes it on the next
    /// scene that is not of type 1001, 1002 or 1003, and OnDispose clears it.
    /// </summary>
    public string mLastDungeonData = string.Empty;
    public string mLastChongLouData = string.Empty;
    /// <summary>
    /// One-shot flag so that the mount notice, the update panel and the red-envelope check run only
    /// on the first LoadScene after init or dispose.
    /// </summary>
    private bool isShow30 = true;
    /// <summary>
    /// FIFO of "3#"-prefixed encounter panel arguments held back by ShowNewEncounter.
    /// ReLoadEncounter releases one entry per call.
    /// </summary>
    private List<string> WaitEncounterList = new List<string>();

    /// <summary>
    /// While state is 1, returns the server finish time and caches it with a counter reset.
    /// Otherwise it returns the cached value until the counter passes 200. The post-increment
    /// compares the old value, so after a reset 201 calls return IndexTime and the 202nd returns
    /// finish_time directly.
    /// </summary>
    public long GetFinishTime() {
        if (nStateTimeResp.state == 1) {
            IndexTime = nStateTimeResp.finish_time;
            IndexDp = 0;
            return nStateTimeResp.finish_time;
        } else {
            if (IndexDp++ > 200) 
            {
                return nStateTimeResp.finish_time;
            }
            return IndexTime;
        }
    }
    /// <summary>
    /// Linear search of the team-boss table. It returns the first row with a matching id, or null
    /// when none match.
    /// </summary>
    public TeamBossCfg getTeamBossCfg(int id) {
        for (int i = 0; i < nTeamBossTbl.data.Count;i++ ) {
            if (nTeamBossTbl.data[i].id==id) {
                return nTeamBossTbl.data[i];
            }
        }
        return null;
    }
    
    /// <summary>
    /// Returns a known member's own state. For an unknown id, the key list is copied so members can
    /// be visited by index, and 0 is returned as soon as any member has a state other than 1 while
    /// not in position 1. Otherwise the result is 1 only when team2_info.state is 0 and the roster
    /// has at least num members; the default num of 0 always passes that size test.
    /// </summary>
    public int getMemberInfoState(long id,int num=0) {
        if ( nPlayerTeamMemberInfoList.ContainsKey(id)) {
            return nPlayerTeamMemberInfoList[id].state;
        }
        List<long> fromkeylist = new List<long>(nPlayerTeamMemberInfoList.Keys);
        for (int i = 0; i < nPlayerTeamMemberInfoList.Count; i++) {
            if (nPlayerTeamMemberInfoList[fromkeylist[i]].state !=1 && nPlayerTeamMemberInfoList[fromkeylist[i]].position!=1) {
                return 0;
            }
        }
        if (nMyTeamInfo.team2_info.state == 0 && nPlayerTeamMemberInfoList.Count >= num) {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Returns the value of the first bossValues entry whose valueType equals type. It returns 0
    /// when mDt is null or nothing matches.
    /// </summary>
    public int getBossValue(string type) {
        if (mDt!=null) {
            for (int i = 0; i < mDt.bossValues.Count;i++ ) {
                if (mDt.bossValues[i].valueType==type) {
                    return mDt.bossValues[i].value;
                }
            }
        }
        return 0;
    }

    public int getBossExCount(int type) {
        // -1 means no count message has arrived yet, which keeps it apart from a real total of 0.
        if (nMapBossExCount==null) {
            return -1;
        }
        int result = 0;
        // Sums num over the boss entries whose monster data has the requested type. Entries for
        // which MonsterManager returns no data are skipped.
        for (int i = 0; i < nMapBossExCount.boss.Length;i++ ) {
            if (ManagerTemplate<MonsterManager>.instance.getMonsterData(nMapBossExCount.boss[i].type) != null && ManagerTemplate<MonsterManager>.instance.getMonsterData(nMapBossExCount.boss[i].type).type==type ) {
                result += nMapBossExCount.boss[i].num;
            }
        }
        return result;
    }

    /// <summary>
    /// Parses a funType of the form [letter]chapter#step. "null" and "none" count as passed, as
    /// does any string without '#'. int.Parse throws if the parts around '#' are not numeric.
    /// </summary>
    public bool isPassMainDungeon(string funType) {
        if (funType=="null" || funType=="none") {
            return true;
        }
        int index = 0;
        int level = -1;
        // The letters 'a' to 'd' are tried in order, and the first one found anywhere in the
        // string sets the required level ('a' gives 0, 'b' 1, 'c' 2, and 'd' also 0). It also
        // shifts parsing past the first character. Example: "b3#5" gives level 1, ct 3 and st 5.
        for (int i = 0; i < 4;i++ ) {
            char value = (char)('a' + i);
            if (funType.IndexOf(value)!=-1) {
                level = i;
                index = 1;
                if (i==3) {
                    level = 0;
                }
                break;
            }
        }
        int indexj = funType.IndexOf("#");
        if (indexj < 0) {
            return true;
        }
        int ct = int.Parse(funType.Substring(index, indexj - index));
        int st = int.Parse(funType.Substring(indexj + 1));
        // Steps 11 to 19 are the codes built by GetUIFunType (#11, #12, #13). For those codes it
        // is enough that the chapter has been reached; for example "4#12" passes once
        // GetMaxChapter() is at least 4.
        if (st > 10 && st < 20 && GetMaxChapter() >= ct) {
            return true;
        }
        for (int i = 0; i < mainChapterInfo.chapters.Length; i++) {
            MainLineChapterInfo cpetInfo = mainChapterInfo.chapters[i];
            // An ordinary step passes when chapter ct has at least st layer records and record
            // st-1 has a layer value above the required level. Without a letter the level is -1,
            // so any layer value of 0 or more passes. For "b3#5", dungeon_layers[4].layer must be
            // at least 2.
            if (cpetInfo.chapter==ct && cpetInfo.dungeon_layers.Length>=st && cpetInfo.dungeon_layers[st-1].layer-1>=level) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the 1-based position of the first award row whose bossMap is sceneId. An unmatched
    /// scene also yields 1, the same as a match on the first row.
    /// </summary>
    public int getBossHome(int sceneId) {
        for (int i = 0; i < _dungeonMainLineAwardTBL.data.Count; i++) {
            DungeonMainLineAward dmla = _dungeonMainLineAwardTBL.data[i];
            if (dmla.bossMap == sceneId) {
                return i+1;
            }
        }
        return 1;
    }

    /// <summary>
    /// Maps a scene id to the panel that leads to it and to a funType string for that panel, and
    /// returns whether the entry is currently open. When nothing matches it returns false, with an
    /// empty uiName and the default funType.
    /// </summary>
    public bool GetUIFunType(int sceneId,out string uiName, out string funType) {
        uiName = string.Empty;
        funType = "无";
        int chapter = 0;
        // Ids 9999990 to 10000000 encode a chapter as an offset, so 9999993 becomes "3#12".
        // Openness here needs both UI 7 and isPassMainDungeon.
        if (sceneId>=9999990 && sceneId<=10000000) {
            bool isOpen = ManagerTemplate<PlayerManager>.instance.isOpenUI(7);
            uiName = "UI/Prefab/Dungeons/DungeonsPanel";
            funType = (sceneId - 9999990).ToString() + "#12";
            isOpen = isOpen && isPassMainDungeon(funType);
            return isOpen;
        }
        SceneTemplate sceneTem = ManagerTemplate<MapSceneManager>.instance.getMapInfo(sceneId);
        for (int i = 0; i < _dungeonMainLineAwardTBL.data.Count; i++) {
            DungeonMainLineAward dmla = _dungeonMainLineAwardTBL.data[i];
            bool isOpen = ManagerTemplate<PlayerManager>.instance.isOpenUI(7);
            // For a chapter's main scene, the value returned is the IsOpenDungeon result for that
            // award row's mapConds, evaluated with the chapter's star sum and pass level.
            if (dmla.sceneId == sceneId) {
                uiName = "UI/Prefab/Dungeons/DungeonsPanel";
                funType = (i + 1).ToString() + "#11";
                isOpen = isOpen && isPassMainDungeon(funType);
                int paxXingNum=0;
                int passLevel =0;
                ManagerTemplate<DungeonManager>.instance.GetDungeonPassXingNum (dmla.chapter, out paxXingNum, out passLevel);
                isOpen = ManagerTemplate<DungeonManager>.instance.IsOpenDungeon(dmla.mapConds, paxXingNum, passLevel);
                return isOpen;
            } else if (dmla.bossMap == sceneId) {
                uiName = "UI/Prefab/Dungeons/DungeonsPanel";
                funType = (i + 1).ToString() + "#13";
                isOpen = isOpen && isPassMainDungeon(funType);
                return isOpen;
            }
        }
        for (int i = 0; i < _dungeonTBL.data.Count; i++) {
            DungeonTemplate dt = _dungeonTBL.data[i];
                // The first dungeon row for the scene decides the result by scene type. If the
                // type is not 1001, 1002 or 1003, the loop keeps looking. sceneTem must be
                // non-null once a row matches.
                if (dt.sceneId == sceneId) {
                    if (sceneTem.sceneType == 1002) {
                        bool isOpen = ManagerTemplate<PlayerManager>.instance.isOpenUI(7);
                        // The step is the dungeon's offset within its chapter. For example, if a
                        // chapter's first dungeon id is 2001, dungeon 2004 gives step 4 and
                        // funType "2#4".
                        chapter = GetCurChapterFirstDungeonID(dt.chapter);
                        chapter = dt.dungeonId - chapter + 1;
                        uiName = "UI/Prefab/Dungeons/DungeonsPanel";
                        funType = dt.chapter + "#" + chapter.ToString();
                        isOpen = isOpen && isPassMainDungeon(funType);
                        return isOpen;
                    } else if (sceneTem.sceneType == 1003) {
                        bool isOpen = ManagerTemplate<PlayerManager>.instance.isOpenUI(25);
                        uiName = "UI/Prefab/Dungeons/FloorPanel";
                        funType = "2";
                        return isOpen;
                    } else if (sceneTem.sceneType == 1001) {
                        bool isOpen = ManagerTemplate<PlayerManager>.instance.isOpenUI(19);
                        uiName = "UI/Prefab/Dungeons/FloorPanel";
                        funType = "1";
                        return isOpen;
                    }
                }
        }
        return false;
    }


    /// <summary>
    /// Keeps one row per loc for the chapter, with later rows replacing earlier ones, then reads
    /// locs 1..n in order. The locs must therefore run from 1 without gaps; for locs {1,3} the
    /// lookup of key 2 throws KeyNotFoundException.
    /// </summary>
    public List<ExpTemplate> GetExpTemplateList(int chapter) {
        List<ExpTemplate> ex = new List<ExpTemplate>();
        Dictionary<int, ExpTemplate> dExp = new Dictionary<int, ExpTemplate>();
        for (int i = 0; i < nExpTemplateTbl.data.Count; i++) {
            if (nExpTemplateTbl.data[i].para==chapter) {
                dExp[nExpTemplateTbl.data[i].loc] = nExpTemplateTbl.data[i];
            }
        }
        for (int i = 0; i < dExp.Count; i++) {
            ex.Add(dExp[i+1]);
        }
        return ex;
    }
    /// <summary>
    /// Returns the first row with the given id, or null.
    /// </summary>
    public ExpTemplate GetExpTemplateEx(int id) {
        for (int i = 0; i < nExpTemplateTbl.data.Count; i++) {
            if (nExpTemplateTbl.data[i].id == id) {
                return nExpTemplateTbl.data[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the first row whose para equals chapter and whose loc equals num, or null.
    /// </summary>
    public ExpTemplate GetExpTemplate(int chapter,int num) {
        for (int i = 0; i < nExpTemplateTbl.data.Count; i++) {
            if (nExpTemplateTbl.data[i].para==chapter && nExpTemplateTbl.data[i].loc==num) {
                return nExpTemplateTbl.data[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Price for the given purchase number. The fallback of 10 applies both when the table failed
    /// to load and when no row has that id.
    /// </summary>
    public int getPracticeData(int tim) {
        if (nBuyPracticeDataTbl == null) {
            return 10;
        }
        for (int i = 0; i < nBuyPracticeDataTbl.data.Count; i++) {
            if (nBuyPracticeDataTbl.data[i].id == tim) {
                return nBuyPracticeDataTbl.data[i].price.val;
            }
        }
        return 10;
    }

    /// <summary>
    /// Returns the row for the exact purchase count. Counts past the end of the table use the last
    /// row, so the price stays at the top tier. The result is null only when the table is missing.
    /// </summary>
    public EnergyBuy GetEnergyBuyCfg(byte times)
    {
        if (_enerybuyTbl != null)
        {
            for (int i = 0; i < _enerybuyTbl.data.Count; i++)
            {
                if (_enerybuyTbl.data[i].count == times)
                {
                    return _enerybuyTbl.data[i];
                }
            }
            return _enerybuyTbl.data[_enerybuyTbl.data.Count -1];
        }
        return null;
    }

    /// <summary>
    /// Uses the first adventure row only; countBuy[0] is the base allowance. A matching vip entry
    /// adds its value to the base, so a base of 5 plus an entry of 3 gives 8. A match on entry 0
    /// itself doubles the base, and no match returns the base alone.
    /// </summary>
    public int GetVipBuyChanceby(string vip)
    {
        if (_nEncounterTbl != null)
        {
            for (int i = 0; i < _nEncounterTbl.data[0].countBuy.Count; i++)
            {
                if (_nEncounterTbl.data[0].countBuy[i].count == vip)
                {
                    int times = _nEncounterTbl.data[0].countBuy[i].value + _nEncounterTbl.data[0].countBuy[0].value;
                    return times;
                }
            }
            return _nEncounterTbl.data[0].countBuy[0].value;
        }
        return 0;
    }

    /// <summary>
    /// Returns the first time row for the scene type, or null.
    /// </summary>
    public ActiveSceneTemplate GetSceneOpenTimeTemplate(int sceneType)
    {
        for (int i = 0; i < nActiveSceneTimeTbl.data.Count; i++)
        {
            if (nActiveSceneTimeTbl.data[i].sceneType == sceneType)
            {
                return nActiveSceneTimeTbl.data[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first adventure row whose bossId matches, or null.
    /// </summary>
    public Cfgadventure GetEncounterTemplate(long nBossID)
    {
        for (int i = 0; i < _nEncounterTbl.data.Count; i++)
        {
            if (_nEncounterTbl.data[i].bossId == nBossID)
            {
                return _nEncounterTbl.data[i];
            }
        }
        return null;
    }

    public List<DungeonChallengecfg> GetDungeonChallengeList()
    {
        return _nDungeonChallengeTbl.data;
    }
    /// <summary>
    /// Only the first table row is used. Its openTime pair is stored as HHMM and converted to
    /// minutes, so 2030 becomes 20*60+30 = 1230. An empty table leaves both outputs at 0.
    /// </summary>
    public void GetOpenWorldBossTime(out int StarTime, out int EndTime) {
        StarTime = 0;
        EndTime = 0;
        int nDay;
        int nMinute;
        int nSecond;
        ManagerTemplate<TimeManager>.instance.GetTimeFormat(out nDay, out nMinute, out nSecond);
        for (int i = 0; i < nDWBOTTbl.data.Count; i++) {
            CfgWorldBossOpen cwbot = nDWBOTTbl.data[i];
            StarTime = cwbot.openTime[0] / 100 * 60 + cwbot.openTime[0] % 100;
            EndTime = cwbot.openTime[1] / 100 * 60 + cwbot.openTime[1] % 100;
            break;
        }
    }

    /// <summary>
    /// Picks the slot that is currently running or comes next today from the first row for the
    /// scene type. The two time values are combined as first*60+second, on the same minute scale as
    /// the converted table times.
    /// </summary>
    public void GetOpenBossHomeTime(int sceneType, out int StarTime, out int EndTime)
    {
        StarTime = 0;
        EndTime = 0;
        int nDay;
        int nMinute;
        int nSecond;
        ManagerTemplate<TimeManager>.instance.GetTimeFormat(out nDay, out nMinute, out nSecond);
        int nNowMin = nDay * 60 + nMinute;
        for (int i = 0; i < nActiveSceneTimeTbl.data.Count; i++)
        {
            if (nActiveSceneTimeTbl.data[i].sceneType == sceneType)
            {
                ActiveSceneTemplate cwbot = nActiveSceneTimeTbl.data[i];
                // The first slot is the default, and the first slot whose close time is later than
                // now replaces it. Slots 1200-1300 and 2000-2100 at 15:00 (900) give 1200 to 1260.
                // After the last close, the outputs fall back to the first slot. With no matching
                // row, both stay 0.
                for (int j = 0; j < cwbot.time.Count; j++)
                {
                    int cs = cwbot.time[j].openTime / 100 * 60 + cwbot.time[j].openTime % 100;
                    int ce = cwbot.time[j].closeTime / 100 * 60 + cwbot.time[j].closeTime % 100;
                    if (j == 0)
                    {
                        StarTime = cs;
                        EndTime = ce;
                    }
                    if (nNowMin < ce)
                    {
                        StarTime = cs;
                        EndTime = ce;
                        return;
                    }
                }
                break;
            }
        }
    }



    /// <summary>
    /// A negative scene type, or a type with no time row, counts as open. A configured type is open
    /// only while now lies in some slot's [open, close) range, with times converted from HHMM the
    /// same way as in GetOpenBossHomeTime.
    /// </summary>
    public bool IsOpenBossHome(int sceneType)
    {
        if (sceneType < 0)
        {
            
            return true;
        }
        int nDay;
        int nMinute;
        int nSecond;
        ManagerTemplate<TimeManager>.instance.GetTimeFormat(out nDay, out nMinute, out nSecond);
        int nNowMin = nDay * 60 + nMinute;
        for (int i = 0 ; i < nActiveSceneTimeTbl.data.Count; i++)
        {
            if (nActiveSceneTimeTbl.data[i].sceneType == sceneType)
            {
                ActiveSceneTemplate cwbot = nActiveSceneTimeTbl.data[i];
                for (int j = 0; j < cwbot.time.Count; j++)
                {
                    int cs = cwbot.time[j].openTime / 100 * 60 + cwbot.time[j].openTime % 100;
                    int ce = cwbot.time[j].closeTime / 100 * 60 + cwbot.time[j].closeTime % 100;

                    if (nNowMin >= cs && nNowMin < ce)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Resets the session data and the one-shot isShow30 flag so the next first LoadScene repeats
    /// its startup prompts. Each removal has to use the same id and delegate as its registration in
    /// OnInit for the listener to be detached.
    /// </summary>
    protected override void OnDispose() {
        nPlayerTeamMemberInfoList.Clear();
        mLastDungeonData = string.Empty;
        mLastChongLouData = string.Empty;
        isShow30 = true;

        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonInfoResp, ReceivedLatestDungeonInfos);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonMainLineInfoResp, ReceivedDungeonEnterTimeAndChapterAward);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonProgressResp, GetDungeonProgress); 
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonMainLineAwardResp, ReceivedGetChapterAwardSuc);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonAccmplishedResp, DungeonHasPassed);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonEnterResp, DungeonEnterResp);
		PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonLeaveResp, DungeonLeaveResp);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, GameEvent.SCENE_PREPARED, LoadScene);

        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonChonglouStateResp, ReceiveFloorState);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonChonglouResp, ReceiveFloorAccomplished);

        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonBossTimesResp, ReceiveBossCiShu);

        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonMainLineOneKeyResp, ReceiveMainLineOneKey);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonChonglouBuffResp, ReceiveChonglouBuffResp);

        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(13086, ReceiveBuyStaResp);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonStateTimeResp, ReceiveStatTimeResp);

        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(13089, ReceiveMyPracticeInfoResp);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(13088, ReceiveMyPracticePlayerDetailResp);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(13087, ReceivePracticeInfoResp);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(13090, ReceivePracticeFightOver);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonFirstPassAwardResp, ReceiveFirstPassAward);


        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(12602, ReceiveBossExCount);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(12604, ReceiveBossMapState);
        
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(12605, ReceiveBossStateEx);

        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.OutdoorLineInfoResp, ReceiveOutdoorLineInfo);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.OutdoorMapBossCountResp, ReceiveOutdoorMapBoss);
        //邂逅
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.AdventureQueryAllResp, EncounterPageInfoResp);
        // 收到推送
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.AdventureActiveResp, ShowNewEncounter);

        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.AdventureBuyEnergyResp, EncouterBuyResp);

        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonAdventureInfoResp, EncounterLeftPanelInfo);

        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonExtraDataResp, DungeonExtraInfo);
        PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "SAO_DANG_START", SaoDangStart);
        //组队
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.PlayerTeam2MembersResp, MyTeamMembersInfo);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.PlayerTeam2InfoResp, MyTeamInfo);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.PlayerTeam2BeginResp, TeamStartInfo);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.PlayerTeam2TimesResp, TeamTimece);

        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonTeamBossStateResp, TeamStateResp);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonTeamBossOverResp, TeamBossOver);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonWaveInfoResp, DungeonWaveInfo);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.WorldBossOpenStateResp, WorldBossOpenState);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.WorldBossRankResp, WorldBossRankState);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.MainLineFirstPassResp, MainLineFirstPass);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(12903, WorldBossRewardResp);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.DungeonRewardResp, DungeonRewareResp);
        
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.GoldenMineTimesResp, GoldenMineTimes);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.GoldenMineStateResp, GoldenMineState);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.GoldenMineEnterResp, EnterGoldMineCallBack);


        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.PkSceneStageResp, pkSceneStage);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.PkSceneEnterResp, EnterKingOfPkCallBack);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.PkSceneStageResp, pkSceneStage);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.PkSceneRewardResp, PkSceneReward);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)_Protcls.PkScenePlayerCountResp, PkScenePlayerCount);

    }

    /// <summary>
    /// The tables are fetched first, because InitChapter reads _dungeonTBL and InitChapterAward
    /// reads _dungeonMainLineAwardTBL.
    /// </summary>
    protected override void OnInit() {
        nChonglouBuffData = ManagerTemplate<DataManager>.instance.GetData<ChonglouBuffDataTbl>(ResConfig.TPL_CHONGLOUBUFFDATA);
        nTeamBossTbl = ManagerTemplate<DataManager>.instance.GetData<TeamBossDataTbl>(ResConfig.TPL_BOSSSTEAMDUNGEON);
        nBSDTbl = ManagerTemplate<DataManager>.instance.GetData<BossSearchDataTbl>(ResConfig.TPL_BOSSSEARCH);
        nWorldBossPanelTbl = ManagerTemplate<DataManager>.instance.GetData<DataWorldBossPanelInfoTbl>(ResConfig.TPL_WORLD_BOSS_PANEL);

        nWorldBossRewardTbl = ManagerTemplate<DataManager>.instance.GetData<DataWorldBossDamageAwardTbl>(ResConfig.TPL_WORLD_BOSS_REWARD);
        _dungeonTBL = ManagerTemplate<DataManager>.instance.GetData<DungeonTbl>(ResConfig.TPL_DUNGEON);
        nBuyStaDataTbl = ManagerTemplate<DataManager>.instance.GetData<BuyStaDataTbl>(ResConfig.TPL_DUNGEON_STA);
        nExpTemplateTbl = ManagerTemplate<DataManager>.instance.GetData<ExpTemplateTbl>(ResConfig.TPL_DUNGEON_EXP);
        _enerybuyTbl = ManagerTemplate<DataManager>.instance.GetData<EnergyBuyDataTbl>(ResConfig.TPL_BUY_COST_CONFIG);
        nBuyPracticeDataTbl = ManagerTemplate<DataManager>.instance.GetData<BuyDungeonPracticeDataTbl>(ResConfig.TPL_DUNGEON_PRACTICETbl);
        nActiveSceneTimeTbl = ManagerTemplate<DataManager>.instance.GetData<ActiveSceneTimeTbl>(ResConfig.TPL_DUNGEON_BOSSHOME);
        _nEncounterTbl = ManagerTemplate<DataManager>.instance.GetData<CfgadventureTbl>(ResConfig.TPL_ENCOUNTER);
        _nDungeonChallengeTbl = ManagerTemplate<DataManager>.instance.GetData<DungeonChallengecfgTbl>(ResConfig.TPL_DUNGEON_CHALLENGE);
        // The dictionary must exist before InitChapter fills it. GetDungeonDataByChapter and
        // GetCurChapterFirstDungeonID read it later.
        _dungeonChapter = new Dictionary<int, List<DungeonTemplate>>();
        InitChapter(_dungeonChapter);
        _dungeonMainLineAwardTBL = ManagerTemplate<DataManager>.instance.GetData<MainLineDungeonAwardTbl>(ResConfig.TPL_MainLineDungeonAward);

        InitChapterAward();
        // Handlers are registered after every table is loaded, because handlers such as
        // ReceivedLatestDungeonInfos call GetDungeonData as soon as a message arrives.
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonInfoResp, ReceivedLatestDungeonInfos);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonMainLineInfoResp, ReceivedDungeonEnterTimeAndChapterAward);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonProgressResp, GetDungeonProgress);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonMainLineAwardResp, ReceivedGetChapterAwardSuc);
		PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonAccmplishedResp, DungeonHasPassed);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonEnterResp, DungeonEnterResp);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonLeaveResp, DungeonLeaveResp);
        // LoadScene runs after every scene becomes ready, not only the first one.
        PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, GameEvent.SCENE_PREPARED, LoadScene);

       
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonChonglouStateResp, ReceiveFloorState);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonChonglouResp, ReceiveFloorAccomplished);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonBossTimesResp, ReceiveBossCiShu);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonMainLineOneKeyResp, ReceiveMainLineOneKey);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonChonglouBuffResp, ReceiveChonglouBuffResp);

        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(13086, ReceiveBuyStaResp);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonStateTimeResp, ReceiveStatTimeResp);

        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(13089, ReceiveMyPracticeInfoResp);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(13088, ReceiveMyPracticePlayerDetailResp);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(13087, ReceivePracticeInfoResp);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(13090, ReceivePracticeFightOver);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonFirstPassAwardResp, ReceiveFirstPassAward);

        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(12602, ReceiveBossExCount);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(12604, ReceiveBossMapState);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(12605, ReceiveBossStateEx);

        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.OutdoorLineInfoResp, ReceiveOutdoorLineInfo);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.OutdoorMapBossCountResp, ReceiveOutdoorMapBoss);


        //邂逅
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.AdventureQueryAllResp, EncounterPageInfoResp);
        // 收到推送
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.AdventureActiveResp, ShowNewEncounter);

        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.AdventureBuyEnergyResp, EncouterBuyResp);

        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonAdventureInfoResp, EncounterLeftPanelInfo);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonExtraDataResp, DungeonExtraInfo);
        PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "SAO_DANG_START", SaoDangStart);
        //世界Boss
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.WorldBossOpenStateResp, WorldBossOpenState);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.WorldBossRankResp, WorldBossRankState);
        //组队
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.PlayerTeam2MembersResp, MyTeamMembersInfo);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.PlayerTeam2InfoResp, MyTeamInfo);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.PlayerTeam2BeginResp, TeamStartInfo);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.PlayerTeam2TimesResp, TeamTimece);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonTeamBossStateResp, TeamStateResp);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonTeamBossOverResp, TeamBossOver);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonWaveInfoResp, DungeonWaveInfo);
		PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.MainLineFirstPassResp, MainLineFirstPass);
		PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(12903, WorldBossRewardResp);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.DungeonRewardResp, DungeonRewareResp);

        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.GoldenMineTimesResp, GoldenMineTimes);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.GoldenMineStateResp, GoldenMineState);

        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.PkSceneStageResp, pkSceneStage);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.PkSceneRewardResp, PkSceneReward);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)_Protcls.PkScenePlayerCountResp, PkScenePlayerCount);
    }

	/// <summary>
	/// Read-only access to the last world boss damage reward response, which is null until one
	/// arrives.
	/// </summary>
	public WorldBossDamaRewardResp GetSJBSRewardResp
	{
		get{	return worldBossRewardResp;		}
	}

	WorldBossDamaRewardResp worldBossRewardResp;
	/// <summary>
	/// Caches the reward list and refreshes the reward panel if it is open. The daily red points
	/// pick up the new data the next time UpdateShineFor_RiChang runs.
	/// </summary>
	void WorldBossRewardResp(params object[] args)
	{
		worldBossRewardResp = args [1]as WorldBossDamaRewardResp;
		WorldBossRewardView WBRV = (WorldBossRewardView)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/ExcitingAct/WorldBossRewardPanel");
		if (WBRV != null) {
			WBRV.UpdateView();
		}
	}

	/// <summary>
	/// Returns the first reward entry whose cfg_dam equals cfgid. It returns null when no response
	/// has arrived or no entry matches.
	/// </summary>
	public NetProtocol.WbDmaType GetWorldBossReward(int cfgid)
	{
		if (worldBossRewardResp == null) {
			return null;
		}
		for (int i = 0; i < worldBossRewardResp.rewards.Length;i++) {
			if (worldBossRewardResp.rewards [i].cfg_dam==cfgid) {
				return worldBossRewardResp.rewards [i];
			}
		}
		return null;
	}

    /// <summary>
    /// List.Find returns the first buff with that level, or null.
    /// </summary>
    public ChonglouBuff getChongBuff(int lev) {
        return nChonglouBuffData.data.Find(e=>e.level==lev);
    }

	/// <summary>
	/// The result is passed straight to the dungeon scene panel's end screen and is not cached, so
	/// nothing happens when that panel is not open.
	/// </summary>
	void DungeonRewareResp(params object[] args)
	{
		DungeonRewardResp DRR=args [1]as DungeonRewardResp;
		DungeonScenePlane dsp = (DungeonScenePlane)ManagerTemplate<UIManager>.instance.getPanel ("UI/Prefab/Dungeons/DungeonScenePlane");
		if (dsp!=null) {
			dsp.ShowEndPlane ( DRR);
		}
	}

    void GoldenMineTimes(params object[] args) {
        timesResp = args[1] as GoldenMineTimesResp;
    }


    /// <summary>
    /// Every state message with state 1 opens the tip prompt again. Pressing OK sends the golden
    /// mine enter request through OnClickedEnterGoldenMine.
    /// </summary>
    void GoldenMineState(params object[] args) {
        stateResp = args[1] as GoldenMineStateResp;
        if (stateResp.state==1) {
            DoubleActivityReady();
        }
    }
    /// <summary>
    /// Turns the enter response into a notification for listeners outside this class.
    /// </summary>
    void EnterGoldMineCallBack(params object[] args) {
        Facade.Instance.SendNotification("ENTER_GOLDEN_MINE_CALLBACK");
    }


    void EnterKingOfPkCallBack(params object[] args)
    {
        Facade.Instance.SendNotification("ENTER_KING_OF_PK_CALLBACK");
    }
    void pkSceneStage(params object[] args)
    {
        // Every stage message with stage 1 shows the PK prompt again.
        pkSceneStageResp = args[1] as PkSceneStageResp;
        if (pkSceneStageResp.stage == 1)
        {
            PkReady();
        }
    }
    void PkSceneReward(params object[] args)
    {
        pkSceneRewardResp = args[1] as PkSceneRewardResp;
    }
    void PkScenePlayerCount(params object[] args)
    {
        pkScenePlayerCountResp = args[1] as PkScenePlayerCountResp;
    }
    /// <summary>
    /// Shows the shared tip panel. Its OK callback, OnEnterPk, closes the panel and sends
    /// PkMapEnterReq through DungeonsCommand with the ENTER_PK type.
    /// </summary>
    void PkReady()
    {
        UnityEngine.GameObject panel = ManagerTemplate<UIManager>.instance.ShowUIPanel(ResConfig.COMMON_TIP_PANEL, true, string.Empty, 0, null, 100);
        TipPanel tip = panel.GetComponent<TipPanel>();
        tip.SetTips("[20ff00]PK之王[f9efc6]活动开启啦！\n[f9efc6]荣誉点数、限时称号等你来拿");
        tip.OnClickedOK = OnEnterPk;
    }
    void OnEnterPk()
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel(ResConfig.COMMON_TIP_PANEL);
        PkMapEnterReq req = new PkMapEnterReq();
        Facade.Instance.SendNotification(DungeonsCommand.NAME, req, "ENTER_PK");
    }
    /// <summary>
    /// Builds the same kind of tip as PkReady, but its OK button routes to
    /// OnClickedEnterGoldenMine.
    /// </summary>
    void DoubleActivityReady()
    {
        
        UnityEngine.GameObject panel = ManagerTemplate<UIManager>.instance.ShowUIPanel(ResConfig.COMMON_TIP_PANEL, true, string.Empty, 0, null, 100);
        TipPanel tip = panel.GetComponent<TipPanel>();
        tip.SetTips("[5be32d]双倍采集时间[f9efc6]到啦！\n海量[5be32d]元宝金币、强化材料[f9efc6]等你来拿");

		tip.OnClickedOK = OnClickedEnterGoldenMine;
	}

	/// <summary>
	/// Closes the tip first, then sends GoldenMineEnterReq through DungeonsCommand with the
	/// ENTER_GOLDEN_MINE type.
	/// </summary>
	void OnClickedEnterGoldenMine()
	{
		ManagerTemplate<UIManager>.instance.CloseUIPanel(ResConfig.COMMON_TIP_PANEL);
		GoldenMineEnterReq req = new GoldenMineEnterReq();
		Facade.Instance.SendNotification(DungeonsCommand.NAME,req,"ENTER_GOLDEN_MINE");
	}

	void MainLineFirstPass(params object[] args)
	{
		nMainLineFirstPassResp = args [1]as MainLineFirstPassResp;
	}

	void DungeonWaveInfo(params object[] args)
	{
		nDungeonWaveInfoResp = args [1] as  DungeonWaveInfoResp;
        
	}

	/// <summary>
	/// Forwards only the result field to the scene panel's PlayResult, and only while that panel is
	/// open.
	/// </summary>
	void TeamBossOver(params object[] args)
	{
		DungeonTeamBossOverResp DTBOR=args [1]as DungeonTeamBossOverResp;
		DungeonScenePlane dsp = (DungeonScenePlane)ManagerTemplate<UIManager>.instance.getPanel ("UI/Prefab/Dungeons/DungeonScenePlane");
		if (dsp!=null) {
			dsp.PlayResult (DTBOR.result);
		}
	}
	
	//组队boss
	void TeamStateResp(params object[] args)
	{
		nDungeonTeamStateResp = args [1] as DungeonTeamBossStateResp;
	}

	//组队次数
	void TeamTimece(params object[] args)
	{
		nTeamTimes = args [1] as PlayerTeam2TimesResp;
	}

	/// <summary>
	/// Returns the times counter for the id. It returns 0 when no times message has arrived or the
	/// id is absent.
	/// </summary>
	public int getTeamMapTime(int id)
	{
		if (nTeamTimes == null) {
			return 0;
		}
		for (int i = 0; i < nTeamTimes.times.Length;i++) {
			if (nTeamTimes.times [i].id == id) {
				return nTeamTimes.times [i].times;
			}
		}
		return 0;
	}

	//组队开始
	void TeamStartInfo(params object[] args)
	{
		// Reuses an open FloorPanel to show the team start, or opens FloorPanel with the "team"
		// argument when none is open.
		FloorPanel fp =(FloorPanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Dungeons/FloorPanel");
		if (fp!=null) {
			fp.ShowBeginTeam();
		} else {
			ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/FloorPanel", true, "team",0,null,100);
		}
	}

	void MyTeamInfo(params object[]args)
	{
		Debug.Log ("浪得横");
		nMyTeamInfo = args [1] as PlayerTeam2InfoResp;
	}

	void MyTeamMembersInfo(params object[] args)
	{
		Debug.Log ("搜到了呢");
		PlayerTeam2MembersResp members = args [1] as PlayerTeam2MembersResp;
		// Way 1 carries the full roster: the dictionary is cleared, and the loop below then adds
		// every listed member.
		if (members.way == 1) {
			nPlayerTeamMemberInfoList.Clear ();
		}
		for (int i = 0; i < members.members.Length;i++) {
			// Every way other than 4 inserts or overwrites members by id. Way 4 removes the listed
			// ids.
			if (members.way != 4) {

                nPlayerTeamMemberInfoList[members.members[i].id] = members.members[i];
                List<KeyValuePair<long,PlayerTeam2MemberInfo>> l=new List<KeyValuePair<long, PlayerTeam2MemberInfo>>( nPlayerTeamMemberInfoList);
                l.Sort(delegate(KeyValuePair<long, PlayerTeam2MemberInfo> P1, KeyValuePair<long, PlayerTeam2MemberInfo> P2)
                {
                    if (P1.Value.position >= P2.Value.position)
                    {
                        if (P1.Value.position!=P2.Value.position)
                        {
                            return -1;
                        }
                        if (P1.Value.time>P2.Value.time)
	                    {
                	            return 0;
	                    }
                            return -1;
                        
                    }
                    return -1;
                });
			} else {
                nPlayerTeamMemberInfoList.Remove(members.members[i].id);
			}
		}
        // The team panel is refreshed only when its instance exists and is active in the
        // hierarchy.
        if (DungeonTeamPanel.nMyInstance != null && DungeonTeamPanel.nMyInstance.gameObject.activeInHierarchy ) {
            DungeonTeamPanel.nMyInstance.MyTeamInfo();
        }
        
	}

	//世界boss state
	void WorldBossOpenState(params object[] args)
	{
		// Caches the open state. It returns before the red-point update when no current map is
		// known, so in that case the daily red points stay as they were.
		nWBOSR= args[1]as WorldBossOpenStateResp;
		if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo() == null) {
			return;
		}
		// Inside scene type 4, state 0 closes the scene panel and any other state shows it in
		// BOOSWORLD mode. Elsewhere, a nonzero state opens CampWarPanel with "wbo".
		if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 4) {
			if (nWBOSR.state == 0) {
				if (ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Dungeons/DungeonScenePlane")) {
					ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Dungeons/DungeonScenePlane");
				}
			} else {
					ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonScenePlane", true, "BOOSWORLD",0,null,100);
			}
		} else {
			if (nWBOSR.state != 0) {
				ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/CampWar/CampWarPanel", true, "wbo",0,null,100);
			}
		}
        UpdateShineFor_RiChang();
	}
	//世界boss rank
	void WorldBossRankState(params object[] args)
	{
		// Caches the ranking and refreshes the world boss view of the scene panel if it is open.
		nWBRR= args[1]as WorldBossRankResp;
		DungeonScenePlane dsp=(DungeonScenePlane)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Dungeons/DungeonScenePlane");
		if (dsp!=null) {
			dsp.SetWorldBoss ();
		}
	}
    /// <summary>
    /// Caches the boss counts and refreshes only the BossSearchView part of ExcitingActPanel when
    /// that panel is open.
    /// </summary>
    void ReceiveOutdoorMapBoss(params object[] args)
    {
        nOmbc = args[1] as OutdoorMapBossCountResp;
        Panel panel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/ExcitingAct/ExcitingActPanel");
        if (panel != null)
        {
            panel.UpdatePart<BossSearchView>();
        }
    }

    /// <summary>
    /// Looks up the first entry for the scene. A boss counts as killed when its type entry has num
    /// 0, and killTime then takes the scene entry's relive value. In every other case the result is
    /// false with killTime 0.
    /// </summary>
    public bool isKillBoss(int sceneId, int bossId,out int killTime)
    {
        killTime = 0;
        if (nOmbc == null)
        {
            return false;
        }
        SceneLineBossTypeNum slb = null;
        for (int i = 0; i < nOmbc.boss.Length; i++)
        {
            if (nOmbc.boss[i].scene_id == sceneId)
            {
                slb = nOmbc.boss[i];
                break;
            }
        }
        if (slb==null)
        {
            return false;
        }
        for (int i = 0; i < slb.boss.Length; i++)
        {
            if (slb.boss[i].type == bossId && slb.boss[i].num==0)
            {
                killTime = slb.relive;
                return true;
            }
        }

        return false;
    }

    void ReceiveOutdoorLineInfo(params object[] args)
    {
        mOLIR = args[1] as OutdoorLineInfoResp;
    }
    /// <summary>
    /// Returns the line info for the chapter, or null. OutdoorLineInfoResp must have arrived first,
    /// since mOLIR is read without a null check.
    /// </summary>
    public OutdoorLineInfo getOutdoorLine(int chapter)
    {
        for (int i = 0; i < mOLIR.line_infos.Length; i++)
        {
            if (mOLIR.line_infos[i].chapter == chapter)
            {
                return mOLIR.line_infos[i];
            }
        }
        return null;
    }
    void ReceiveBossStateEx(params object[] args)
    {
        nCBSR = args[1] as CampBossStateResp;
        // Unlike WorldBossOpenState, this refreshes the red points before the current-map check,
        // so it happens even when no map is known.
        UpdateShineFor_RiChang();
        if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo() == null)
        {
            return;
        }
        // Inside scene type 4, a positive state shows the scene panel in BOOSEX mode and state 0
        // closes it.
        if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 4)
        {
            if (nCBSR.state > 0)
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonScenePlane", true, "BOOSEX",0,null,100);
            }
            if (nCBSR.state == 0 )
            {
                if (ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Dungeons/DungeonScenePlane"))
                {
                    ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Dungeons/DungeonScenePlane");
                }
            }
        }
        else
        {
            // Elsewhere, CampWarPanel opens with "2" only for state 2, when no newbie guide is
            // showing, no scene panel is open, and the player is at least level 40.
            if (nCBSR.state == 2 && !ManagerTemplate<NewbieGuideManager>.instance.nIsShow && ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Dungeons/DungeonScenePlane") == null && PlayerManager.me.lv>=40)
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/CampWar/CampWarPanel", true, "2", 0, null, 100);
            }
        }
    }

    /// <summary>
    /// Rebuilds all daily red points from the cached responses. A response that is still null
    /// leaves its flag false.
    /// </summary>
    public void UpdateShineFor_RiChang()
    {
        bool bShine = false;
        bool sjShine = false;
        bool bszjShine = false;
        bool hhsyShine = false;
        bool bjShine = false;

        if (nCBSR != null)
        {
            bShine = (nCBSR.state == 1 || nCBSR.state == 2) && !iS_GWGC_Click;
        }
        if (nWBOSR != null)
        {
            sjShine = (nWBOSR.state == 1) && !iS_SJBS_Click;
        }
        if (worldBossRewardResp != null)
        {
            foreach (NetProtocol.WbDmaType wbt in worldBossRewardResp.rewards)
            {
                if (wbt.status == (Int32)NetProtocol.WorldBossDamRewardType.WBDRT_REWARD_CAN)
                {
                    bjShine = true;
                    break;
                }
            }
        }
        
        if (bmsr_ss != null)
        {
            bszjShine = (bmsr_ss.state == 1 || bmsr_ss.state == 2) && !is_BSZJ_Click;
        }
        if (ManagerTemplate<RewardManager>.instance.UpdateShineFor_Eat() && !is_HHSY_Click)
        {
            hhsyShine = true;
        }
        // SJBS_RICHANG follows bjShine, which means a damage reward is claimable. sjShine (world
        // boss open and not yet clicked) only feeds the combined MB_RICHANG point.
        int showByGWGC = (bShine) ? 1 : 0;
        int showBySJBS = (bjShine) ? 1 : 0;
        int showByBSZJ = (bszjShine) ? 1 : 0;
        int showByHHSY = (hhsyShine) ? 1 : 0;

        ManagerTemplate<RedPointManager>.instance.updateRedPoint("GWGC_RICHANG", showByGWGC);
        ManagerTemplate<RedPointManager>.instance.updateRedPoint("SJBS_RICHANG", showBySJBS);
        ManagerTemplate<RedPointManager>.instance.updateRedPoint("BSZJ_RICHANG", showByBSZJ);
        ManagerTemplate<RedPointManager>.instance.updateRedPoint("CHIJI_RICHANG", showByHHSY);
        if (bShine || sjShine || bszjShine || hhsyShine || bjShine)
        {
            ManagerTemplate<RedPointManager>.instance.updateRedPoint("MB_RICHANG", 1);
        }
        else
        {
            ManagerTemplate<RedPointManager>.instance.updateRedPoint("MB_RICHANG", 0);
        }
    }

    /// <summary>
    /// Last BossMapStateResp, read by UpdateShineFor_RiChang for the BSZJ point.
    /// </summary>
    BossMapStateResp bmsr_ss;
    /// <summary>
    /// Publishes the raw state to the boss home function node, recomputes the daily points, and for
    /// states 1 and 2 may open CampWarPanel.
    /// </summary>
    void ReceiveBossMapState(params object[] args)
    {
        BossMapStateResp bmsr = args[1] as BossMapStateResp;
        bmsr_ss = bmsr;
        RedPointEventData data = new RedPointEventData(RedPointEventData.FuncType.FET_BOSSHOME, bmsr.state);
        ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)(data._FunctionType), data.nData, true);
        UpdateShineFor_RiChang();
        if (bmsr_ss!=null)
        {
            if (bmsr_ss.state==1  || bmsr_ss.state==2)
            {
                // 999 acts as a sentinel that comes back when no chapter with a non-empty
                // bossConds list passes. The panel opens only when some chapter's boss conditions
                // are met.
                int ms = GetMaxChapterFunEx(3, 999);
                if (ms != 999)
                {
                    ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/CampWar/CampWarPanel", true, "bosshome", 0, null, 100);
                }
            }
        }
    }

    void ReceiveBossExCount(params object[] args)
    {
        nMapBossExCount = args[1] as MapBossCountResp;
    }
    void ReceiveFirstPassAward(params object[] args)
    {
        nFirstPassAward = args[1] as DungeonFirstPassAwardResp;
    }
    /// <summary>
    /// Matches the first entry with both the dungeon and the layer. The result is true only when
    /// is_award is 1, and false when no response has arrived or nothing matches.
    /// </summary>
    public bool getIsFirstPassAward(int dungeonId,int floor)
    {
        if (nFirstPassAward==null)
        {
            return false;
        }

		for (int i = 0; i < nFirstPassAward.dungeons.Length;i++) {
            FirstPassAwardState pa = nFirstPassAward.dungeons[i];
			if (pa.dungeon==dungeonId && pa.layer==floor) {
				if (pa.is_award==1) {
					return true;
				}
				return false;
			}
        }
       
        return false;
    }

    void ReceivePracticeFightOver(params object[] args)
    {
        PracticeFightLocResp resp = args[1] as PracticeFightLocResp;
        if (resp.id != 0)
        {
            PlayerAllInfo info = new PlayerAllInfo();
            info.id = resp.player_id;
            info.career = resp.career;
            info.sex = (byte)resp.sex;
            info.power = resp.power;
            info.hp_lim = resp.hp;
            info.guild_id = resp.guild_id;
            info.vip = resp.vip;
            info.nick_name = resp.name;
            info.guild_name = resp.name;
            info.outlook_property = resp.outlook;
        }
       

    }
     
        

    /// <summary>
    /// Collects every listed player id and requests their details with DUNGEONS_DETAIL. The reply
    /// is handled by ReceiveMyPracticePlayerDetailResp, which sets IsUpdatePlayerDetail.
    /// </summary>
    void ReceivePracticeInfoResp(params object[] args)
    {
        nPracticeInfo = args[1] as GetPracticeInfoResp;
        List<long> lid = new List<long>();
        for (int i = 0; i < nPracticeInfo.players.Length;i++ )
        {
            lid.Add(nPracticeInfo.players[i].player_id);
        }
        GetPracticePlayerDetailReq req = new GetPracticePlayerDetailReq();
        req.player_ids = lid.ToArray();
        Facade.Instance.SendNotification(DungeonsCommand.NAME, req, "DUNGEONS_DETAIL");
        Debug.Log("收到了玩家id信息");
    }

    void ReceiveMyPracticePlayerDetailResp(params object[] args)
    {
        nPracticePlayerDetailResp = args[1] as GetPracticePlayerDetailResp;
        IsUpdatePlayerDetail = true;
        Debug.Log("收到了玩家详细信息");
    }

    void ReceiveMyPracticeInfoResp(params object[] args)
    {
        nMyPracticeInfoResp = args[1] as GetMyPracticeInfoResp;
        // The practice red point is shown (1) when the response id is 0 and hidden when it is
        // nonzero.
        int visible = 1;
        if (nMyPracticeInfoResp.id!=0)
        {
            visible = 0;
        }
        RedPointEventData data = new RedPointEventData(RedPointEventData.FuncType.FET_EXP, visible);
        ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)(data._FunctionType), data.nData, true);
        IsUpdateMyPracticeInfo = true;
    }
    

    void ReceiveStatTimeResp(params object[] args)
    {
        nStateTimeResp = args[1] as DungeonStateTimeResp;
    }

    void ReceiveBuyStaResp(params object[] args)
    {
        nBuyStaResp = args[1] as BuyStaResp;
    }

    void ReceiveChonglouBuffResp(params object[] args)
    {
        nDungeonChonglouBuffResp = args[1] as DungeonChonglouBuffResp;

        // The GuWu plane is shown only when the floor scene view exists and is marked as showing.
        if (FloorScenceView.nFloorView != null && FloorScenceView.nFloorView.nIsShow)
        {
            FloorScenceView.nFloorView.ShowGuWuPlane(true);
        }
    }

    void ReceiveMainLineOneKey(params object[] args)
    {
        nMainLineOneKeyResp = args[1] as DungeonMainLineOneKeyResp;
    }

	/// <summary>
	/// Writes the same 0/1 from bossNewTimece to both the FB_JING_DI red point and function node
	/// 19.
	/// </summary>
	public void ShowHongDianBoss()
	{
		int jingshu=bossNewTimece();

		ManagerTemplate<RedPointManager>.instance.updateRedPoint("FB_JING_DI", jingshu);

		ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode(19,jingshu,true);
	}

    void ReceiveBossCiShu(params object[] args)
    {
        bossTimeResp = args[1] as DungeonBossTimesResp;
		ShowHongDianBoss ();
    }

    /// <summary>
    /// Returns 1 when some open boss dungeon still has entries left, and 0 otherwise. bossTimeResp
    /// must already be cached.
    /// </summary>
    int bossNewTimece()
    {
        // With no time records at all, a player of level 40 or more is treated as having entries
        // left.
        if (bossTimeResp.times.Length == 0&& PlayerManager.me.lv>=40)
        {
            return 1;
            
        }
        List<DungeonDetailInfo> li = ManagerTemplate<DungeonManager>.instance.BossInfoList;
		int result = -1;
		for (int i = 0; i < li.Count; i++)
		{
			DungeonDetailInfo ddi = li[i];
			DungeonTemplate dt = ManagerTemplate<DungeonManager>.instance.GetDungeonData(ddi.dungeon_id);
			// The conditions are checked with a star count and pass level of 0, so any star
			// condition (types 4 and 5) with a positive value keeps a dungeon out.
			if (!ManagerTemplate<DungeonManager>.instance.IsOpenDungeon(dt.conds, 0,0))
			{
				continue;
			}

			
			if (result == -1)
			{
                long s = dt.enterCost[0].costType;
                result = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(s);
				
			}
			DungeonBossTimesResp resu = ManagerTemplate<DungeonManager>.instance.bossTimeResp;

			int buycount = 0;
            // Extra purchases come from VIP privilege 17, parsed as an int, and only when the VIP
            // level is above 0.
            if (PlayerManager.me.vip>0)
            {
                string ssu = ManagerTemplate<VipManager>.instance.GetVipPrivilege(PlayerManager.me.vip, 17);
                if (ssu != null)
                {
                    buycount = int.Parse(ssu);
                }
            }

			// retime is enterCount minus the recorded uses, or the full enterCount when the
			// dungeon has no record.
			int retime=dt.enterCount;

			for (int j=0;j<resu.times.Length;j++)
			{
				
				if (resu.times[j].dungeon_id == dt.dungeonId)
				{
					
					retime=dt.enterCount-resu.times[j].times;
					
					break;
				}
			}
			// This simplifies to enterCountForFree minus uses, clamped at 0. For example, with
			// enterCount 5, 3 free entries and 1 use, retime is 4 and the free count left is 3-5+4
			// = 2, so the result is 1. With 3 uses, the free count drops to 0 and this dungeon
			// does not count.
			int retjtime=dt.enterCountForFree-dt.enterCount+retime;
			retjtime = retjtime <= 0 ? 0 : retjtime;
			if ((buycount+retime)>0&&  retjtime>0)
			{
				return 1;
			}


		}

		return 0;
    }

    /// <summary>
    /// Returns the remaining count (3 minus times) of the first record below 3, then stops. Records
    /// of [3,1,0] give 2, and all exhausted gives 0. With no records, a player of level 40 or more
    /// gets 1.
    /// </summary>
    int bossDungeonChallengeTimes()
    {
        int rtJinDong = 0;
			

        for (int i = 0; i < bossTimeResp.times.Length;i++ )
        {
            if ((3 - bossTimeResp.times[i].times)>0)
            {
                
                rtJinDong += 3 - bossTimeResp.times[i].times;
                break;
            }
        }
        if (bossTimeResp.times.Length == 0 && PlayerManager.me.lv>=40)
        {
            rtJinDong = 1;
        }
        return rtJinDong;
    }
	
    void ReceiveFloorAccomplished(params object[] args)
    {
    }


    void ReceiveFloorState(params object[] args)
    {
        chongLouStateResp = args[1] as DungeonChonglouStateResp;
        // Floor count: 2 minus resets plus VIP resets, plus one more when current_times is not 2.
        // For example, resets 1, VIP 1 and current 0 give 2-1+1+1 = 3.
        // getDungeonChallengeCountByType(25) uses the same formula without the extra one.
        int times = 2 - chongLouStateResp.reset_times + chongLouStateResp.vip_reset_times;
        if (chongLouStateResp.current_times != 2)
        {
            times = times + 1;
        }
        RedPointEventData data = new RedPointEventData(RedPointEventData.FuncType.FET_DUNGEONFLOOR, times);
        ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)(data._FunctionType), data.nData, true);

        // After updating the red point, an open FloorPanel is told to refresh its current floor.
        FloorPanel fp=(FloorPanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Dungeons/FloorPanel");
        if (fp!=null) {
            fp.UpdateCurFloor();
        }
		
    }

    /// <summary>
    /// Returns the value of the first condition with the given type, or 0 when none matches. The
    /// overload below reads a template's conds.
    /// </summary>
    public int getCondTypeValue(List<Cond> lc, int id) {
        for (int i = 0; i < lc.Count; i++) {
            if (lc[i].type==id) {
                return lc[i].value;
            }
        }
        return 0;
    }
    public int getCondTypeValue(DungeonTemplate dt, int id)
    {
        return getCondTypeValue(dt.conds, id);
    }
	/// <summary>
	/// Runs on every SCENE_PREPARED event. It sends the teamwork and world boss reward requests,
	/// refreshes the boss red point, requests encounter page 1, and then picks the scene panel from
	/// the current scene type. getCurMapInfo must be non-null here.
	/// </summary>
	void LoadScene(params object[] args)
	{
        TeamworkActReq tar = new TeamworkActReq();
        ProtocolManager.instance.SendMessage(_Protcls.TeamworkAct, tar);
        ProtocolManager.instance.SendMessage(_Protcls.GetWorldBossReward);
        if (DefenseVirus.In!=null) {
            DefenseVirus.In.PlayGo();
        }
       
        // This block runs once per session: the flag is cleared first, and only OnDispose sets it
        // back.
        if (isShow30) {
            isShow30 = false;
            Facade.Instance.SendNotification(NewRideCommand.NAME, null, "MOUNT_SKILL_SENT");
			if (PlayerManager.me.lv>=2) {
				ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/DailyActivity/ActUpdateComPanel", true);
			}
            EnterGameRedPaperMoney();
            
        }
	    ShowHongDianBoss ();
        EncouterPageInfoReq(1);
        if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 4)
        {
            // In scene type 4, an active camp boss (BOOSEX) takes priority over an open world boss
            // (BOOSWORLD).
            if (nCBSR != null && nCBSR.state > 0)
            {
				ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonScenePlane", true,"BOOSEX",0,null,100);
            }
            else if (nWBOSR != null && nWBOSR.state == 1)
            {
				ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonScenePlane", true, "BOOSWORLD",0,null,100);
            }

        }
        else if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 1004)
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonScenePlane", true, "DUNGEON",0,null,100);
        }
        else if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 7)
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonScenePlane", true, "BOSSHOME",0,null,100);
        }
        else if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 9)
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonScenePlane", true, "BOSSHOME",0,null,100);
        }
        else if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 1001 ||
            ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 1002 ||
            ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 1003){
                // Dungeon scene types reuse the enter handler, which ignores its arguments, so
                // passing null resets IsDungeonOver and shows the DUNGEON panel.
                DungeonEnterResp(null);
        }
        else
        {
            // Type 8 scenes other than this one id keep whatever panel is open. That id falls
            // through to the final branch, which closes the scene panel.
            if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 8 && ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneId != 1010002)
            {

            }
            else if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 1999)
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonScenePlane", true, "QIYU",0,null,100);
            }
            else if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 1501)
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonScenePlane", true, "DUNGEONTEAM",0,null,100);
            }
            else
            {
                if (ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Dungeons/DungeonScenePlane"))
                {
                    ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Dungeons/DungeonScenePlane");
                }
            }
        }

        if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType != 1002 && ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType != 1001 && ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType != 1003)
        {
            // At most one deferred panel is reopened per scene load. DungeonsPanel data wins, and
            // FloorPanel data waits for a later load.
            if (mLastDungeonData != string.Empty)
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonsPanel",false, mLastDungeonData);
                mLastDungeonData = string.Empty;
            }
            else if (mLastChongLouData != string.Empty)
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/FloorPanel",false, mLastChongLouData);
                mLastChongLouData = string.Empty;
            }
        }
        // Releases at most one queued encounter prompt, provided the new scene allows it.
        ReLoadEncounter();
    }
    

    /// <summary>
    /// Opens MoneyPanel when the cached red envelope list holds at least one envelope from another
    /// player and no newbie guide is showing.
    /// </summary>
    void EnterGameRedPaperMoney()
    {
        RedEnvelopeInfoResp re = ManagerTemplate<CrossServiceBattleManager>.instance.nMoneyRespList;
        List<RedEnvelopeInfo> ss = new List<RedEnvelopeInfo>();
        if (re != null && re.info.Length>0)
        {
            ss.Clear();
            for (int i = 0; i < re.info.Length; i++)
            {
                if (re.info[i].player_id != PlayerManager.me.id)
                {
                    ss.Add(re.info[i]);
                }
            }
            if (ss.Count>0 &&  !ManagerTemplate<NewbieGuideManager>.instance.nIsShow)
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/MainPanel/MoneyPanel");
            }
        }
        
    }

    /// <summary>
    /// Returns the main-line entry for the id, or null. DungeonInfoResp must have arrived, since
    /// the list is null before that.
    /// </summary>
    public DungeonDetailInfo getDungeonInfo(int id)
    {
        for (int i = 0; i < mainDungeonInfoList.Count; i++)
        {
            if (mainDungeonInfoList [i].dungeon_id==id) {
                return mainDungeonInfoList [i];
            }
        }
        return null;
    }

    /// <summary>
    /// Passes the leave response to TaskManager and closes the scene panel. It also clears
    /// IsDungeonOver, so PlayQuitDungeonBT will not send another quit.
    /// </summary>
    void DungeonLeaveResp(params object[] args)
    {
		DungeonLeaveResp resp = args[1] as DungeonLeaveResp;
        IsDungeonOver = false;
		ManagerTemplate<TaskManager>.instance.nLastDungeonResp = resp;
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Dungeons/DungeonScenePlane");
		

    }
    
    void DungeonEnterResp(params object[] args)
    {
        IsDungeonOver = false;
        
		ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonScenePlane", true,"DUNGEON",0,null,100);

    }

    void ReceiveFloorUpdateInfo(params object[] args)
    {
        
        DungeonChonglouInfoResp resp = args[1] as DungeonChonglouInfoResp;
        // Stores the floor as layer plus one. The first update after startup is kept silent, and
        // later ones send DUNGEONS_FLOOR_UPDATE with the new floor.
        mCurFloor = resp.layer+1;
        
        if (!isFirstFloor)
        {
            Facade.Instance.SendNotification("DUNGEONS_FLOOR_UPDATE", mCurFloor);
        }
        isFirstFloor = false;
    }

    void ReceivedLatestDungeonInfos(params object[] args) {
        DungeonInfoResp resp = args[1] as DungeonInfoResp;

        DungeonDetailInfo[] ddis = resp.dungeon_detail_infos;
        // The private lists are replaced while the public ones are cleared in place. A dungeon can
        // land in the main list and in the floor or boss list at the same time. Every dungeon_id
        // must exist in the dungeon table, because the template's chapter is read directly.
        dungeonInfoList = new List<DungeonDetailInfo>();
        mainDungeonInfoList = new List<DungeonDetailInfo>();
        DungeonFloorInfoList.Clear();
        BossInfoList.Clear();
        for (int i = 0; i < ddis.Length; i++) {
            dungeonInfoList.Add(ddis[i]);
            if (GetDungeonData(ddis[i].dungeon_id).chapter>0) {
                mainDungeonInfoList.Add(ddis[i]);
            }
            if (ddis[i].dungeon_type == 1003)
            {
                DungeonFloorInfoList.Add(ddis[i]);
            }
            if (ddis[i].dungeon_type == 1001)
            {
                BossInfoList.Add(ddis[i]);
            }
        }
    }

    /// <summary>
    /// Returns the chapter record whose number matches, or null.
    /// </summary>
    public MainLineChapterInfo getChapterInfo(int Chapternum)
    {
        for (int i = 0; i < mainChapterInfo.chapters.Length; i++)
        {
            MainLineChapterInfo cpetInfo = mainChapterInfo.chapters[i];
            if (cpetInfo.chapter == Chapternum)
            {
                return cpetInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the next step to play: the number of layer records plus one, capped at the chapter's
    /// mapLu count. Four records with a mapLu of 10 give 5, and ten records give 10. The chapter
    /// record must exist.
    /// </summary>
    public int getCurChapterJie(int nChapter)
    {
        MainLineChapterInfo info= ManagerTemplate<DungeonManager>.instance.getChapterInfo(nChapter);
        DungeonMainLineAward dma=ManagerTemplate<DungeonManager>.instance.GetChapterAwardListByChapterNum(nChapter);
        int mLev= info.dungeon_layers.Length+1;
        if (mLev>dma.mapLu.Count)
        {
            mLev = dma.mapLu.Count;
        }
        return mLev;
    }

    public int getMaxChapterJie(int nChapter)
    {
       
        DungeonMainLineAward dma = ManagerTemplate<DungeonManager>.instance.GetChapterAwardListByChapterNum(nChapter);
        return dma.mapLu.Count;
    }

    public int getResetCishu() {
        return mainChapterInfo.vip_reset_times;
    }

    /// <summary>
    /// Returns the daily times recorded for the dungeon, or 0 when it has no record.
    /// </summary>
    public int getDungeonCiShu(int dungeon_id) {
        for (int i = 0; i < mainChapterInfo.daily_times.Length; i++) {
            if (dungeon_id == mainChapterInfo.daily_times[i].dungeon_id) {
                return mainChapterInfo.daily_times[i].times;
            }
        }
            return 0;
    }

    void ReceivedDungeonEnterTimeAndChapterAward(params object[] args) {
        // The boss home red point reflects whether scene type 7 is inside an open slot at the
        // moment this message arrives.
        int visible = 0;
        if ( IsOpenBossHome(7) ) 
        {
            visible = 1;
        }
        RedPointEventData data = new RedPointEventData(RedPointEventData.FuncType.FET_BOSSHOME, visible);
        ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)(data._FunctionType), data.nData, true);
        mainChapterInfo = args[1] as DungeonMainLineInfoResp;
    }

    void ReceivedGetChapterAwardSuc(params object[] args) {
        DungeonMainLineAwardResp resp = args[1] as DungeonMainLineAwardResp;
        // Passes only the result code on to listeners of Dung_chaAwareGet_isSuc.
        PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, "Dung_chaAwareGet_isSuc", new object[] { resp.result });
    }

    void GetDungeonProgress(params object[] args) {
        DungeonProgressResp resp = args[1] as DungeonProgressResp;
        // Copies the monster progress into a fresh list and immediately recomputes the totals.
        monProInfoList = new List<MonProgreeInfo>();
        for (int i = 0; i < resp.mon_progress_list.Length;i++) {
            monProInfoList.Add(resp.mon_progress_list[i]);
        }
        FlushDungeonProgressTip();
    }

    void DungeonHasPassed(params object[] args) {
        // The flag is set before the event is dispatched, so listeners of Dung_enteredLVPass
        // already see IsDungeonOver as true.
        IsDungeonOver = true;
        nDungeonAccomplishedResp = args[1] as DungeonAccmplishedResp;
        completedDungeonID = nDungeonAccomplishedResp.dungeon_id;
        
        PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, "Dung_enteredLVPass", new object[0]);
    }
    /// <summary>
    /// xingNum is the sum of all layer values. passLevel is the lowest layer value, starting from 3,
    /// and drops to 0 when the chapter has fewer than 10 layers. Example: ten layers of 3 with one
    /// at 2 gives passLevel 2.
    /// </summary>
    public void GetDungeonPassXingNum(int chapter,out int xingNum,out int passLevel)
    {
        MainLineChapterInfo mlci = getChapterInfo(chapter);
        xingNum = 0;
        passLevel = 0;
        // With no record for the chapter, both outputs stay 0, so any star-gated condition with a
        // positive value fails.
        if (mlci == null)
        {
            return;
        }
        passLevel = 3;
        for (int i = 0; i < mlci.dungeon_layers.Length;i++ )
        {
            int p1 = mlci.dungeon_layers[i].layer;
            if (passLevel > p1)
            {
                passLevel = p1;
            }
            xingNum += p1;
        }
        if (mlci.dungeon_layers.Length<10)
        {
            passLevel = 0;
        }

    }

    /// <summary>
    /// Gives the same star sum as xingNum in GetDungeonPassXingNum, or 0 for an unknown chapter.
    /// </summary>
    public int GetDungeonAllPassXing(int chaNum)
    {
        int numXin = 0;
        MainLineChapterInfo pd = getChapterInfo(chaNum);
        if (pd == null)
        {
            return 0;
        }
        for (int i = 0; i < pd.dungeon_layers.Length; i++)
        {
            numXin += pd.dungeon_layers[i].layer;
        }
        return  numXin;
    }

    

    /********************************************数据解析*************************************/

    void FlushDungeonProgressTip()
    {
		// Totals are summed over all monster entries. Entries of 10 total with 4 done and 5 total
		// with 5 done give 15 and 9, after which Dung_Pro_Update is dispatched.
		allMaxMonNum = 0;
		allCurMonNum = 0;

		foreach(MonProgreeInfo each in monProInfoList)
		{
			allMaxMonNum += each.sum;
			allCurMonNum += each.progress;
		}
		PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, "Dung_Pro_Update", new object[0]);

    }

    /********************************表格解析（开始）***************************************/
    //第一章章，第一层小章副本ID；以此类推
    private Dictionary<int, List<DungeonTemplate>> _dungeonChapter;

    /// <summary>
    /// Main-line award table; each row is one chapter, in chapter order.
    /// </summary>
    private MainLineDungeonAwardTbl _dungeonMainLineAwardTBL;

    /// <summary>
    /// Same list as the award table's data, indexed by chapter minus one.
    /// </summary>
    private List<DungeonMainLineAward> _dungeonMainLineAwardList;

    public void PlayQuitDungeonBT() {
        if (IsDungeonOver) {
            Facade.Instance.SendNotification(DungeonsCommand.NAME, null, "DUNGEONS_QUIT");
        }
    }

	/// <summary>
	/// Formats seconds as zero-padded hh:mm:ss; negative input gives "00:00:00". Hours do not wrap
	/// at 24, so 90061 becomes "25:01:01". With showT false the hours are dropped, so 3725 becomes
	/// "02:05".
	/// </summary>
	public string GetTimeStr(long timeTemp, bool showT = true)
	{
		if (timeTemp < 0)
		{
			return "00:00:00";
		}
		
		string s = string.Empty;
	    string m = string.Empty;
	    string h = string.Empty;
	    
		long ss = timeTemp % 60;
		long mm = (timeTemp / 60) % 60;
		long hh = (timeTemp / 3600);
		
		if (ss < 10)
		{
			s = "0";
		}
		s += ss;

		if (mm < 10)
		{
			m = "0";
		}
		m += mm;
		
		if (hh < 10)
		{
			h = "0";
		}
		h += hh;
		
	    string re =  h + ":" + m + ":" + s;
        if (!showT)
        {
            re = m + ":" + s;
        }
        return re;
	}

    #region 解析副本通关奖励数据
    /// <summary>
    /// Groups dungeon rows by chapter in table order. The first row listed for a chapter therefore
    /// becomes its index 0, which GetCurChapterFirstDungeonID treats as the chapter's first
    /// dungeon.
    /// </summary>
    private void InitChapter(Dictionary<int, List<DungeonTemplate>> dict)
    {
        for (int i = 0; i < _dungeonTBL.data.Count; i++)
        {
            var eachItemData = _dungeonTBL.data[i];
            int chapter = eachItemData.chapter;
            List<DungeonTemplate> chapterDungeonList = null;
            //是否查到key
            if (dict.ContainsKey(chapter))
            {
                chapterDungeonList = dict[chapter];
            }
            else
            {
                chapterDungeonList = new List<DungeonTemplate>();
            }

            chapterDungeonList.Add(eachItemData);
            dict[chapter] = chapterDungeonList;
        }
    }
    #endregion

    #region 取值接口

    /// <summary>
    /// Returns the first row with that dungeonId, or null. Rows for other layers of the same
    /// dungeon are not reached.
    /// </summary>
    public DungeonTemplate GetDungeonData(int dungeonID) {
		return _dungeonTBL.data.Find(e=>e.dungeonId==dungeonID);

    }

    public DungeonTemplate GetDungeonDataBySceneID(int sceneID)
    {
        return _dungeonTBL.data.Find(e => e.sceneId == sceneID);

    }

    /// <summary>
    /// Scans down from the highest reached chapter and returns the scene of the first one whose
    /// mapConds pass, or 0. An empty condition list counts as passing here, because IsOpenDungeon
    /// returns true for an empty list.
    /// </summary>
    public int GetMaxChapterSceneId()
    {
        int chapter=GetMaxChapter();
        for (int i = 0; i < chapter; i++)
        {
            int pc = chapter - i;
            DungeonMainLineAward dmla = ManagerTemplate<DungeonManager>.instance.GetChapterAwardListByChapterNum(pc);
            List<Cond> lc = new List<Cond>();
            lc = dmla.mapConds;
            int numXin = 0;
            int passLevel = 0;
            ManagerTemplate<DungeonManager>.instance.GetDungeonPassXingNum(pc,out  numXin,out  passLevel);
            if (ManagerTemplate<DungeonManager>.instance.IsOpenDungeon(lc, numXin, passLevel))
            {
                return dmla.sceneId;
            }
        }
        return 0;
    }

    /// <summary>
    /// indexId 2 selects expConds, 3 selects bossConds and anything else selects mapConds. Chapters
    /// with an empty list are skipped rather than counted as open. minChapter is returned when no
    /// chapter passes.
    /// </summary>
    public int GetMaxChapterFunEx(int indexId, int minChapter = 1)
    {
        int chapter = GetMaxChapter();
        // For example, with a maximum chapter of 5 and conditions passing only for chapters 1 to
        // 3, this returns 3.
        for (int i = 0; i < chapter; i++)
        {
            int pc = chapter - i;
            DungeonMainLineAward dmla = ManagerTemplate<DungeonManager>.instance.GetChapterAwardListByChapterNum(pc);
            List<Cond> lc = new List<Cond>();
            if (indexId == 2)
            {
                lc = dmla.expConds;
            }
            else if (indexId == 3)
            {
                lc = dmla.bossConds;
            }
            else 
            {
                lc = dmla.mapConds;
            }
            if (lc.Count==0)
            {
                continue;
            }
            int numXin = 0;
            int passLevel = 0;
            ManagerTemplate<DungeonManager>.instance.GetDungeonPassXingNum(pc, out numXin, out passLevel);
            if (ManagerTemplate<DungeonManager>.instance.IsOpenDungeon(lc, numXin, passLevel))
            {
                return pc;
            }
        }
        return minChapter;
    }



    /// <summary>
    /// Convenience overload that discards the failure message.
    /// </summary>
    public bool IsOpenDungeon(List<Cond> conds, int numXin = 0, int passLevel = 0)
    {
        string strs = string.Empty;
        return IsOpenDungeon(conds,out strs,numXin,passLevel);
    }

    /// <summary>
    /// Checks the conditions in list order and stops at the first failure, setting lab to its
    /// message. Unknown types are ignored, and an empty list returns true.
    /// </summary>
    public bool IsOpenDungeon(List<Cond> conds, out string lab, int numXin = 0, int passLevel = 0)
    {
        lab = string.Empty;
        for (int i = 0; i < conds.Count; i++)
        {
            switch (conds[i].type)
            {
                case 1://检查等级
                    if (conds[i].value> PlayerManager.me.lv)
                    {
                        lab = "等级不足，" + conds[i].value.ToString() + "级可挑战";
                        return false;
                    }
                    break;
                case 2://检查战力
                    if (conds[i].value > PlayerManager.me.power)
                    {
                        lab = "战力不够" + conds[i].value.ToString();
                        return false;
                    }
                    break;
                case 3://检查VIP
                    if (conds[i].value > PlayerManager.me.vip)
                    {
                        lab = "VIP不够" + conds[i].value.ToString() + "级";
                        return false;
                    }
                    break;
                case 4://检查通关星数
                    // Types 4 and 5 both compare against the star sum that the caller passes in.
                    if (conds[i].value > numXin)
                    {
                        lab = "通过" + conds[i].value.ToString() + "星可以开启";
                        return false;
                    }
                    break;
                case 5://检查通关所有副本数
                    if (conds[i].value > numXin)
                    {
                        lab = "本章所有副本达到" + conds[i].value.ToString()+ "星可以开启";
                        return false;
                    }
                    break;
                case 6://检查开放时间
                    int day1; int min1; int sec1;
                    ManagerTemplate<TimeManager>.instance.GetTimeFormat(out day1, out min1, out sec1);
                    // Time conditions store HHMM. A value of 1830 becomes 18*60+30 = 1110, so type
                    // 6 passes from 1110 onward and type 7 passes up to and including 1110.
                    int lockDay1 = conds[i].value / 100;
                    int lockMin1 = conds[i].value % 100;

                    if (day1 * 60 + min1 < lockDay1 * 60 + lockMin1)//还未到开放时间
                    {
                        lab = "未到开启时间";
                        return false;
                    }
                    break;
                case 7://检查结束时间
                    int day; int min; int sec;
                    ManagerTemplate<TimeManager>.instance.GetTimeFormat(out day, out min, out sec);
                    int lockDay = conds[i].value / 100;
                    int lockMin = conds[i].value % 100;

                    if (day * 60 + min > lockDay * 60 + lockMin)//开放时间已结束
                    {
                        lab = "开启时间已结束";
                        return false;
                    }
                    break;
                default:
                    break;
            }
        }
        return true;
    }


    /// <summary>
    /// Returns the layer value of the dungeon in the given chapter record, or 0 when it is absent.
    /// </summary>
    public int getDungeonXingNum(MainLineChapterInfo info, int dungeonId) {
        for (int i = 0; i < info.dungeon_layers.Length; i++) {
            if (dungeonId == info.dungeon_layers[i].dungeon_id) {
                return info.dungeon_layers[i].layer;
            }
        }
        return 0;
    }
    /// <summary>
    /// Searches every chapter for the dungeon's layer record and returns the first match, or null.
    /// </summary>
    public DungeonLayer getDungeonLayer(int dungeonId) {
        
        for (int i = 0; i < mainChapterInfo.chapters.Length; i++){

            for (int j = 0; j < mainChapterInfo.chapters[i].dungeon_layers.Length; j++)
            {
                if (mainChapterInfo.chapters[i].dungeon_layers[j].dungeon_id == dungeonId)
                {
                    return mainChapterInfo.chapters[i].dungeon_layers[j];
                }
            }
        }
        return null;
    }

    public int getDungeonLouNum(int dungeonId) {
        int n = 0;
        for(int i = 0; i < _dungeonTBL.data.Count; i++) {
            if(_dungeonTBL.data[i].dungeonId == dungeonId) {
                n++;
            }
        }
        return 3;
    }

    /// <summary>
    /// Returns the template's pass condition text, or an empty string for an unknown dungeon.
    /// </summary>
    public string GetDungeonPassConditionDescribe(int dungeonID)
    {
        string conditionDescribe = string.Empty;

        DungeonTemplate data = GetDungeonData(dungeonID);
        if (data != null)
        {
            conditionDescribe = data.passCondition;
        }

        return conditionDescribe;
    }
    
    /// <summary>
    /// Returns the template's scene id, or 0 for an unknown dungeon.
    /// </summary>
    public int GetDungeonSceneID(int dungeonID)
    {
        int sceneID = 0;

        DungeonTemplate data = GetDungeonData(dungeonID);
        if (data != null)
        {
            sceneID = data.sceneId;
        }

        return sceneID;
    }
	
	/// <summary>
	/// The dictionary indexer throws KeyNotFoundException for a chapter with no dungeon rows.
	/// </summary>
	public List<DungeonTemplate> GetDungeonDataByChapter(int chapter)
	{
		return _dungeonChapter[chapter];
	}
    
	/// <summary>
	/// Number of configured chapters, meaning one per award row.
	/// </summary>
	public int AllMaxChapter()
	{
		return _dungeonMainLineAwardList.Count;
	}

    /// <summary>
    /// The server's current chapter, capped at the configured count, so a current chapter of 12
    /// with 10 award rows gives 10.
    /// </summary>
    public int GetMaxChapter()
    {
        int maxChapter = mainChapterInfo.current_chapter;

        if (AllMaxChapter() < maxChapter)
        {
            maxChapter = AllMaxChapter();
        }
		return maxChapter;
    }

    private List<int> GetAllEndingLVID()
    {
		List<int> dungeons = new List<int>();

		int keycnt = 0;
		List<int> lv = new List<int>(_dungeonChapter.Keys);
		lv.Sort();
		for (int i=0;i<lv.Count;i++)
		{			
			if (i==lv.Count -1)
			{
				keycnt = i;
			}
		}
		
		for (int i =0; i < keycnt; i++ )
		{
			dungeons.Add(_dungeonChapter[i][_dungeonChapter[i].Count - 1].dungeonId);
		}
		
		return dungeons;
    }

    //查询某个副本是否已经通过
    public bool DungeonHasPassed(int dID)
    {
        bool result = false;
        DungeonDetailInfo info = mainDungeonInfoList.Find( e =>  e.dungeon_id == dID);
        if (info != null)
        {
            if (info.accomplished == 1)
            {
                result = true;
            }
            else if (info.accomplished == 0)
            {
                result = false;
            }
        }
        return result;
    }

    /// <summary>
    /// Reads the first main-line entry, so the list must be loaded and non-empty.
    /// </summary>
    public int GetCurrentActiveDungeonID()
    {
        int target = 0;
        DungeonDetailInfo info = mainDungeonInfoList[0];
        if (info != null)
        {
            target = info.dungeon_id;
        }
        else//通关了就取最后一关的DungeonID
        {
            target = mainDungeonInfoList[mainDungeonInfoList.Count - 1].dungeon_id;
        }
        return target;
    }
    /// <summary>
    /// The chapter's first dungeon, taken from index 0 of the grouped rows built by InitChapter.
    /// </summary>
    public int GetCurChapterFirstDungeonID(int chaNum)
    {
        return GetDungeonDataByChapter(chaNum)[0].dungeonId;
    }

    /// <summary>
    /// 根据副本ID拿到此副本通过后奖励道具列表
    /// </summary>
    /// <param name="dID"></param>
    /// <returns></returns>
    public List<DungeonTypeNum> GetDungeonPassAwardListByID(int dID)
    {
        // A found template returns its own mainShowItem list, not a copy, so changing the result
        // changes the table data. An unknown id gets a fresh empty list.
        List<DungeonTypeNum> passList;
        DungeonTemplate data = _dungeonTBL.data.Find( e => e.dungeonId == dID);
        if (data != null)
        {
            passList = data.mainShowItem;
        }
        else
        {
            passList = new List<Config.DungeonTypeNum>();
        }
        return passList;
    }

    public DungeonTemplate GetDungeonTemplateEx(int did, int floorNum)
    {
        return GetDungeonFloorPassAward(did, floorNum);
    }

    /// <summary>
    /// Returns the row matching both the dungeon id and the layer, or null.
    /// </summary>
    public DungeonTemplate GetDungeonFloorPassAward(int did, int floorNum)
    {
        for (int i = 0; i < _dungeonTBL.data.Count; i++)
        {
            if (_dungeonTBL.data[i].dungeonId == did && _dungeonTBL.data[i].dungeonLayer == floorNum)
            {
                return _dungeonTBL.data[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Copies the table's row list reference. It must run after the award table is loaded, as it
    /// does in OnInit.
    /// </summary>
    private void InitChapterAward()
    {
        _dungeonMainLineAwardList = _dungeonMainLineAwardTBL.data;
    }
    /// <summary>
    /// Chapter numbers are 1-based, so chapter 1 reads index 0. A number outside 1..AllMaxChapter()
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    public Config.DungeonMainLineAward GetChapterAwardListByChapterNum(int chaNum)
    {
        Config.DungeonMainLineAward award = _dungeonMainLineAwardList[chaNum-1];
        return award;
    }

    #endregion

    public void EncounterPageInfoResp(params object[] args)
    {
        nEncounterResp = args[1] as AdventureQueryAllResp;
    }

    /// <summary>
    /// Builds the panel argument "3#" plus the boss name. It is shown at once unless the current
    /// scene type is 1002 or a sweep is running; otherwise it waits in WaitEncounterList.
    /// </summary>
    public void ShowNewEncounter(params object[] args)
    {
        AdventureActiveResp resp = args[1] as AdventureActiveResp;
        string data = "3#";
        data += resp.boss_name;
        if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType != 1002 && !isSaoDanging)
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/CampWar/CampWarPanel", true, data, 0, null, 100);
        }
        else
        {
            WaitEncounterList.Add(data);
        }
    }

    /// <summary>
    /// Shows and removes only the oldest queued prompt, under the same scene-type and sweep checks
    /// as ShowNewEncounter.
    /// </summary>
    void ReLoadEncounter()
    {
        if (WaitEncounterList.Count > 0 && ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType != 1002 && !isSaoDanging)
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/CampWar/CampWarPanel", true, WaitEncounterList[0], 0, null, 100);
            WaitEncounterList.RemoveAt(0);
        }
    }

    /// <summary>
    /// Remembers the page for EncouterBuyResp and always asks for 3 rows per page.
    /// </summary>
    public void EncouterPageInfoReq(byte page)
    {
        mLastPage = page;
        AdventureQueryAllReq req = new AdventureQueryAllReq();
        req.page = page;
        req.rows = 3;
        Facade.Instance.SendNotification(DungeonsCommand.NAME, req, "ENCOUNTER_GET_PAGE");
    }

    public void EncouterBuyResp(params object[] args)
    {
        AdventureBuyEnergyResp resp = args[1] as AdventureBuyEnergyResp;
        // Only a result of 0 triggers a re-request of the last page viewed.
        if (resp.result == 0)
        {
            EncouterPageInfoReq(mLastPage);
        }
    }

    public void EncounterLeftPanelInfo(params object[] args)
    {
        _encounterLeftInfoResp = args[1] as DungeonAdventureInfoResp;
    }

    void DungeonExtraInfo(params object[] args)
    {
        nDungeonExtraResp = args[1] as DungeonExtraDataResp;
        EncounterEnergy = nDungeonExtraResp.extra_1;
    }

    /// <summary>
    /// args[0] must be a boxed bool, since the unboxing cast throws otherwise. When a sweep ends,
    /// one queued encounter prompt is released.
    /// </summary>
    void SaoDangStart(params object[] args)
    {
        isSaoDanging = (bool)args[0];
        if (!isSaoDanging && WaitEncounterList.Count > 0)
        {
            ReLoadEncounter();
        }
    }

    /// <summary>
    /// Returns the remaining challenge count for a function id. Id 19 returns the boss count, and
    /// 25 returns floor resets (reset 1 with VIP 1 gives 2). Id 60 returns encounter energy, and 40
    /// returns 10 minus practice times plus VIP times (4 and 2 give 8). Any other id, or a missing
    /// response, gives 0.
    /// </summary>
    public int getDungeonChallengeCountByType(int type)
    {
        if (type == 19)
        {
            return bossDungeonChallengeTimes();
        }
        if (type == 25)
        {
            if (chongLouStateResp == null)
            {
                return 0;
            }
            return 2 - chongLouStateResp.reset_times + chongLouStateResp.vip_reset_times;
        }
        if (type == 60)
        {
            if (nEncounterResp == null)
            {
                return 0;
            }
            return nEncounterResp.energy_val;
        }
        if (type == 40)
        {
            if (nMyPracticeInfoResp == null)
            {
                return 0;
            }
            return 10 - nMyPracticeInfoResp.times + nMyPracticeInfoResp.vip_times;
        }
        return 0;
    }
}
