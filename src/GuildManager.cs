/*
 * Client-side guild state, kept as a singleton ManagerTemplate. OnInit loads the guild config
 * tables from DataManager and subscribes to two events and to many protocol messages, and
 * OnDispose removes the same subscriptions. Each response handler takes the decoded message from
 * args[1] and stores it in a field. It then refreshes an open panel, dispatches an event, or
 * updates a red point. Lookup methods scan the config tables linearly, and the remaining methods
 * read the cached responses. Permission checks depend on memberInfo, which stays null until a
 * successful OnGetMyMemberInfo, so every check returns false before that.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
using System;
using Config;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PureMVC.Core;

public class GuildManager : ManagerTemplate<GuildManager>
{
    public enum editType
    {
        none = 0,
        All = 1,
        Add = 2,
        Modife = 3,
        Delete = 4,
    }

    /// <summary>
    /// 军团升级配置
    /// </summary>
    Config.GuildUpgradeInfoTbl _guilduptpl = null;

    /// <summary>
    /// 军团捐献配置
    /// </summary>
    Config.GuildDonateTbl _guildDonatetpl = null;

    /// <summary>
    /// 领地配置
    /// </summary>
    Config.GuildAreaInfoTbl _guildManortpl = null;
    /// <summary>
    /// 军团日志配置
    /// </summary>
    Config.GuildLogConfigTbl _guildLogtpl = null;

    /// <summary>
    /// 我军团的成员列表
    /// </summary>
    public List<NetProtocol.MemberInfo> MemberInfoList = null;

    /// <summary>
    /// 军团排行榜列表（军团贡献值）
    /// </summary>
    List<GuildRankInfo> GuildRankList = null;

    /// <summary>
    /// 领地战信息
    /// </summary>
    public NetProtocol.GuildManorStageResp manorStageInfo = null;

    /// <summary>
    /// 军团详细信息
    /// </summary>
    public NetProtocol.GuildDetailInfo guildInfo = null;

    /// <summary>
    /// 自已的军团成员的详细信息
    /// </summary>
    public NetProtocol.MemberDetailInfo memberInfo = null;

    /// <summary>
    /// 我军团的军团信息
    /// </summary>
    public NetProtocol.GuildGetInfoResp mCurGuildInfoResp;

    /// <summary>
    /// Set to true by EnterGameGetGuildInfo when the player already has a guild at entry. While it
    /// is true, OnGetGuildInfo shows no create, join or quit tips. Nothing in this class sets it
    /// back to false.
    /// </summary>
    private bool IsInitHasGuild = false;

    public bool needShowPanel = false;

    /// <summary>
    /// 军团申请列表
    /// </summary>
    public List<InvoterInfo> appliedPlayerList = new List<InvoterInfo>();

    /// <summary>
    /// 军团申请列表
    /// </summary>
    public Dictionary<long, NetProtocol.InvoterInfo> appliedPlayerDict = new Dictionary<long, NetProtocol.InvoterInfo>();

    //军团成员字典
    Dictionary<long, NetProtocol.MemberInfo> memberDict = new Dictionary<long, NetProtocol.MemberInfo>();

    /// <summary>
    /// 军团捐献日志列表
    /// </summary>
    List<GuildDonateList> DonateLogList = new List<GuildDonateList>();

    /// <summary>
    /// 带申请的军团列表
    /// </summary>
    public List<long> appliedGuildIDList;

    /// <summary>
    /// Guild id seen in the last player update. -1 marks that no update has been handled since init
    /// or dispose, and OnUpdatePlayerInfo uses that to skip the change tips once.
    /// </summary>
    long LastGuildID = -1;

    Config.GuildShopDataTbl _GuildShopDataTbl;

    public Config.DungeonGuildGuildDataTbl _DungeonGuildGuildDataTbl;

    public Config.DungeonGuildDungeonDataTbl _DungeonGuildDungeonDataTbl;

    public Config.GuildDungeonDataTbl _GuildDungeonDataTbl;

    public Config.GuildDungeonDataTbl _BossDungeonDataTbl;
    public DungeonGuildSingleStateResp mDGSSR;

    public GuildDungeonFinishTimeResp finishTimeResp;
    public DungeonGuildSingleUnrewardResp mDGSUR;

    public GuildDungeonGuildStateResp mGDGSR;
    public GuildDungeonGuildRewardResp mGDGRR;

    public GuildDungeonRewardResp mGDRR;

    public GuildDungeonResp bossDungeonResp;

    /// <summary>
    /// Filled in OnInit with attBoss and then defBoss from each area row, so an area table with 3
    /// rows gives 6 entries in table order.
    /// </summary>
    public List<int> FlagIDs = new List<int>();

    public GuildDungeonRankResp mGuildDungeonRankResp;

    public GuildDungeonStateResp mGDSR;

    public bool isEnterNugget = false;

    /// <summary>
    /// Recomputed from memberDict on each member list response, and both stay 0 until the first one
    /// arrives.
    /// </summary>
    public int viceLeaderCount = 0;
    public int groupLeaderCount = 0;

    /// <summary>
    /// Starts true and is set true again on every rank response. No method of this class sets it to
    /// false.
    /// </summary>
    public bool isGuildDungeonRankChanged = true;

    /// <summary>
    /// Linear search for the first row whose id equals level. Returns null when no row matches.
    /// </summary>
    public Config.GuildDungeon getGuildDungeon(int level) 
    {
        for (int i = 0; i < _GuildDungeonDataTbl.data.Count; i++) 
        {
            if (level==_GuildDungeonDataTbl.data[i].id)
            {
                return _GuildDungeonDataTbl.data[i];
            }
        }
        return null;
    }

    /// <summary>
    /// True when id appears in mGDGRR.process. mGDGRR is set only by GuildRewardResp, and calling
    /// this before that response dereferences null.
    /// </summary>
    public bool isHaveGetRewardAll(int id)
    {
        for (int i = 0; i < mGDGRR.process.Length; i++)
        {
            if (id == mGDGRR.process[i]) 
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The sense is inverted: it returns false when id is listed in mDGSUR.dungeon_ids and true
    /// otherwise, so an empty list makes every id count as rewarded.
    /// </summary>
    public bool isHaveGetReward(int id) 
    {
        for (int i = 0; i < mDGSUR.dungeon_ids.Length; i++) 
        {
            if (id == mDGSUR.dungeon_ids[i]) 
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Collects every shop row whose level equals the argument, in table order. The result is an
    /// empty list, not null, when none match.
    /// </summary>
    public List<GuildShopItem> GetShopItemList(int level) 
    {
        List<GuildShopItem> res = new List<GuildShopItem>();
        for (int i = 0; i < _GuildShopDataTbl.data.Count; i++) 
        {
            if (level==_GuildShopDataTbl.data[i].level) 
            {
                res.Add(_GuildShopDataTbl.data[i]);
            }
        }
        return res;
    }

    public List<DungeonGuildDungeon> getLevelNuggetDungeonData(int level)
    {
        // level selects a row of the dungeon guild table. The half-open range runs from that row's
        // dungeonId up to the next level's dungeonId. For the last level, which has no next row,
        // the upper bound is dungeonId + 10000. Example: level 3 with dungeonId 30001 and level 4
        // with 40001 yields ids 30001 to 40000.
        DungeonGuildGuild dungeonGuildGuild = getLevelNuggetsBox(level);
        DungeonGuildGuild dungeonGuildGuild2 = getLevelNuggetsBox(level + 1);
        int id = 0;
        // getLevelNuggetsBox returns null for an unknown level. Only the next level may be missing
        // here; level itself must exist in the table.
        if (dungeonGuildGuild2 == null)
        {
            id = dungeonGuildGuild.dungeonId + 10000;
        }
        else {
            id = dungeonGuildGuild2.dungeonId;
        }
        
        List<DungeonGuildDungeon> list = new List<DungeonGuildDungeon>();

        for (int i = 0; i < _DungeonGuildDungeonDataTbl.data.Count; i++)
        {
            DungeonGuildDungeon dungeonGuildDungeon = _DungeonGuildDungeonDataTbl.data[i];
            if (dungeonGuildDungeon.id >= dungeonGuildGuild.dungeonId && dungeonGuildDungeon.id < id)
            {
                list.Add(dungeonGuildDungeon);

            }
        }


        return list;
    }

    /// <summary>
    /// Returns the first row of the dungeon guild table with the given id, or null.
    /// getLevelNuggetDungeonData relies on that null to detect the last level.
    /// </summary>
    public Config.DungeonGuildGuild getLevelNuggetsBox(int level) 
    {
        for (int i = 0; i < _DungeonGuildGuildDataTbl.data.Count; i++)
        {
            if (level == _DungeonGuildGuildDataTbl.data[i].id)
            {
                return _DungeonGuildGuildDataTbl.data[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Checks three conditions in order and returns true at the first hit. The first is any wave of
    /// the current level that is still unrewarded. The second is any reward tier whose process
    /// threshold is reached but is not yet claimed. The third is a running single dungeon with time
    /// left. mGDGSR, mDGSUR, mGDGRR and mDGSSR must all have arrived.
    /// </summary>
    public bool isRedPoint() 
    {
        List<DungeonGuildDungeon> list = ManagerTemplate<GuildManager>.instance.getLevelNuggetDungeonData(ManagerTemplate<GuildManager>.instance.mGDGSR.lv);

        for (int i = 0; i < list.Count; i++) {
            DungeonGuildDungeon data = list[i];
            if (!ManagerTemplate<GuildManager>.instance.isHaveGetReward(data.wave)) 
            {
                return true;
            }
        }
        DungeonGuildGuild dungeonGuildGuild = ManagerTemplate<GuildManager>.instance.getLevelNuggetsBox(mGDGSR.lv);

        // Tier index i maps to reward id i + 1. Example: tier i = 1 with process 50 while
        // mGDGSR.process is 60 checks id 2 in mGDGRR.process, and if id 2 is absent the method
        // returns true.
        for (int i = 0; i < dungeonGuildGuild.reward.Count; i++)
        {
            DungeonGuildAward dungeonGuildAward = dungeonGuildGuild.reward[i];
            if (dungeonGuildAward.process <= ManagerTemplate<GuildManager>.instance.mGDGSR.process) {
                if (ManagerTemplate<GuildManager>.instance.isHaveGetRewardAll( i + 1 ))
                {
                    continue;
                }
                else {
                    return true;
                }
            }
        }
        // Reached only after no wave or tier matched. A dungeon_id other than 1 with positive time
        // lights the point.
        if (mDGSSR.dungeon_id!=1&&mDGSSR.time>0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only four of the loaded tables are null-checked, and each check only logs. A missing shop or
    /// dungeon table surfaces later as a null dereference in its lookup method.
    /// </summary>
    protected override void OnInit()
    {

        _DungeonGuildGuildDataTbl = ManagerTemplate<DataManager>.instance.GetData<Config.DungeonGuildGuildDataTbl>(ResConfig.TPL_GUILDGUILDDUNGEON);
        _DungeonGuildDungeonDataTbl = ManagerTemplate<DataManager>.instance.GetData<Config.DungeonGuildDungeonDataTbl>(ResConfig.TPL_GUILDDUNGEONDUNGEON);
        _GuildDungeonDataTbl = ManagerTemplate<DataManager>.instance.GetData<Config.GuildDungeonDataTbl>(ResConfig.TPL_GUILDDUNGEONDATA);
        _GuildShopDataTbl = ManagerTemplate<DataManager>.instance.GetData<Config.GuildShopDataTbl>(ResConfig.TPL_GUILD_SHOP_EX);


        _BossDungeonDataTbl = ManagerTemplate<DataManager>.instance.GetData<Config.GuildDungeonDataTbl>(ResConfig.TPL_GUILD_DUNGEON_DATA);

        #region 初始化军团等级配置
        _guilduptpl = ManagerTemplate<DataManager>.instance.GetData<Config.GuildUpgradeInfoTbl>(ResConfig.TPL_GUILD_UP);
        if (_guilduptpl == null)
        {
            DaltaVo.LogError("Error: Lost GuildUpgradeInfoTbl", string.Empty);
        }
        #endregion

        #region 初始化军团捐献配置
        _guildDonatetpl = ManagerTemplate<DataManager>.instance.GetData<Config.GuildDonateTbl>(ResConfig.TPL_GUILD_DONATE);
        if (_guildDonatetpl == null)
        {
            DaltaVo.LogError("Error: Lost GuildUpgradeInfoTbl", string.Empty);
        }
        #endregion

        #region 军团日志配置
        _guildLogtpl = ManagerTemplate<DataManager>.instance.GetData<Config.GuildLogConfigTbl>(ResConfig.TPL_GUILD_LOG);
        if (_guildLogtpl == null)
        {
            DaltaVo.LogError("Error: Lost GuildLogConfigTbl", string.Empty);
        }
        #endregion

        #region 领地配置
        _guildManortpl = ManagerTemplate<DataManager>.instance.GetData<Config.GuildAreaInfoTbl>(ResConfig.TPL_GUILD_MANOR);
        if (_guildManortpl == null)
        {
            DaltaVo.LogError("Error: Lost GuildUpgradeInfoTbl", string.Empty);
        }
        else
        {
            // Runs only when the area table loaded. The list is appended, not reset, so each
            // OnInit call adds another two ids per row.
            _guildManortpl.data.ForEach((e) =>
            {
                FlagIDs.Add(e.attBoss);
                FlagIDs.Add(e.defBoss);
            });
        }
        #endregion

        EventManager.instance.AddEventListener(EventManager.instance, "GET_HERO_INFO", EnterGameGetGuildInfo);
        EventManager.instance.AddEventListener(PlayerManager.instance, "UPDATE_PLAYER_INFO", OnUpdatePlayerInfo);

        // Every handler registered here reads its payload from args[1]. OnGetMyMemberInfo also
        // reads an int result code from args[0].
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(40047,OnGetManorWarRank);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(40048,OnGetManorWarHpUpdate);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(40049,OnGetManorWarInfo);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(40056,OnGetManorWarReady);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(40045, OnGetManorStage);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(40015, OnGetAppliedPlayerComp);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(40001, OnGetMemberPlayerComp);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(40012, OnGetGuildInfo);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(40013, OnGetMyMemberInfo);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(40030, OnGetGuildRankInfo);

        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(32022,OnGuildSingleState);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(32023,OnGuildSingleUnreward);

        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(40054, OnGuildGuildState);

        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(40055, GuildRewardResp);


        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(40053, DungeonReward);

        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(40052,DungeonRankResp);

        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(40004,OnQuitResp);

        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(12606,DungeonStateResp);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(40058,BossDungeonResp);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(40060,DungeonFinishTimeResp);

        

        // Message 40045 has two handlers: OnGetManorStage, which itself ends by calling
        // ShineManager, and ShineManager directly. So one 40045 message can run ShineManager
        // twice.
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(18013,ShineManager);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(40045,ShineManager);

    }

    /// <summary>
    /// Reads the boss table through the singleton instance rather than this. Returns the first row
    /// whose id equals cfgId, or null.
    /// </summary>
    public GuildDungeon GetBossDungeonCfgById(int cfgId)
    {
        List<GuildDungeon> list = ManagerTemplate<GuildManager>.instance._BossDungeonDataTbl.data;

        foreach (var item in list)
        {
            if (cfgId == item.id)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Stores the finish-time response and redraws only the GuildBossView part. The redraw happens
    /// only when the guild panel is currently open as a GuildView.
    /// </summary>
    private void DungeonFinishTimeResp(params object[] args)
    {
        finishTimeResp = args[1] as GuildDungeonFinishTimeResp;

        GuildView gv = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Guild/GuildPanel") as GuildView;

        if (null != gv)
        {
            gv.UpdatePart<GuildBossView>();
        }

    }

    /// <summary>
    /// Unlike the finish-time handler, this also recomputes the boss red point from the new boss
    /// list.
    /// </summary>
    private void BossDungeonResp(params object[] args)
    {
        bossDungeonResp = args[1] as GuildDungeonResp;

        GuildView gv = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Guild/GuildPanel") as GuildView;

        if (null != gv)
        {
            gv.UpdatePart<GuildBossView>();
        }

        UpdateShineFor_GuildBOSS();

    }
    /// <summary>
    /// The red point value is 0 or 1, because the loop stops at the first boss with is_finish 1 and
    /// is_rewarded 0. With no stored response the red point is left at its previous value, not
    /// cleared.
    /// </summary>
    public void UpdateShineFor_GuildBOSS()
    {
        if (null != bossDungeonResp)
        {
            int shine = 0;
            for (int i = 0; i < bossDungeonResp.boss_list.Length; i++)
            {
                if (1 == bossDungeonResp.boss_list[i].is_finish && 0 == bossDungeonResp.boss_list[i].is_rewarded)
                {
                    shine += 1;
                    break;
                }
            }

           ManagerTemplate<RedPointManager>.instance.updateRedPoint("GUILD_GUILDBOSS", shine);
        }
    }

    /// <summary>
    /// Stored for mShineHall, which reads its state field.
    /// </summary>
    private void DungeonStateResp(params object[] args)
    {
        mGDSR = args[1] as GuildDungeonStateResp;
    }

    /// <summary>
    /// The FET_GUILD node is set to 1 only when IsOpenBossHome(9) is true and mGDSR is missing or
    /// its state is not 2. A missing mGDSR therefore lights the node, while a closed boss home
    /// always clears it.
    /// </summary>
    public void mShineHall()
    {
        if (DungeonManager.instance.IsOpenBossHome(9) == true)
        {
            if (ManagerTemplate<GuildManager>.instance.mGDSR != null && ManagerTemplate<GuildManager>.instance.mGDSR.state == 2)
            {
                RedPointEventData dat = new RedPointEventData(RedPointEventData.FuncType.FET_GUILD, 0);
                ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)dat._FunctionType, dat.nData);
            }
            else
            {

                RedPointEventData dat = new RedPointEventData(RedPointEventData.FuncType.FET_GUILD, 1);
                ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)dat._FunctionType, dat.nData);
            }
        }
        else
        {
            RedPointEventData data = new RedPointEventData(RedPointEventData.FuncType.FET_GUILD, 0);
            ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)data._FunctionType, data.nData);

        }

    }

    #region 领地战
    /// <summary>
    /// Opens the common tip panel for every 40056 message and wires its OK button to
    /// OnClickedJoinManorWar. Cancel sends nothing.
    /// </summary>
    private void OnGetManorWarReady(params object[] args)
    {
        GameObject obj = ManagerTemplate<UIManager>.instance.ShowUIPanel(ResConfig.COMMON_TIP_PANEL, true, string.Empty, 0, null, 100);
        TipPanel panel = obj.GetComponent<TipPanel>();
        panel.SetTips("领地战已开启，是否参与？");
        panel.OnClickedOK = OnClickedJoinManorWar;
    }

    /// <summary>
    /// The tip panel is closed before 40046 is sent, and the message carries no payload.
    /// </summary>
    private void OnClickedJoinManorWar()
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel(ResConfig.COMMON_TIP_PANEL);
        PrireLin.Managers.ProtocolManager.instance.SendMessage(40046);
    }

    #endregion

    /// <summary>
    /// GUILD_QUIT_HINT is sent before the result is checked, so listeners get it even for a failed
    /// quit. Only result 0 clears the cached guild data, zeroes the three guild red points and
    /// sends GUILD_QUIT.
    /// </summary>
    private void OnQuitResp(params object[] args)
    {
        Facade.Instance.SendNotification("GUILD_QUIT_HINT");


        GuildQuitResp res = args[1] as GuildQuitResp;

        if (0 == res.result)
        {
            guildInfo = null;
            memberInfo = null;
            bossDungeonResp = null;
            finishTimeResp = null;
            // FlagIDs comes from the area table rather than the guild, so it is kept.
            DonateLogList.Clear();
            appliedPlayerList.Clear();
            appliedPlayerDict.Clear();
            memberDict.Clear();
            ManagerTemplate<RedPointManager>.instance.updateRedPoint("GUILD_GUILDBOSS", 0);
            ManagerTemplate<RedPointManager>.instance.updateRedPoint("GUILD_NUGGEST", 0);
            ManagerTemplate<RedPointManager>.instance.updateRedPoint("GUILD_INFO", 0);

            Facade.Instance.SendNotification("GUILD_QUIT");
        }
    }

    /// <summary>
    /// 军团副本击杀排行
    /// </summary>
    /// <param name="obj"></param>
    private void DungeonRankResp(params object[] args)
    {
        isGuildDungeonRankChanged = true;
        mGuildDungeonRankResp = args[1] as GuildDungeonRankResp;

        GuildPaiHangPanel panel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Guild/Page/Dungeon/GuildDungeonPanel") as GuildPaiHangPanel;
        if (panel)
        {
            panel.UpdateRank();
        }
    }
    private void DungeonReward(params object[] args)
    {
        mGDRR = args[1] as GuildDungeonRewardResp;
        GuildPaiHangPanel panel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Guild/Page/Dungeon/GuildDungeonPanel") as GuildPaiHangPanel;
        if (panel)
        {
            panel.UpDatePlane();
        }
    }

    /// <summary>
    /// Finds the entry whose player_id equals the local player's id, or returns null. mGDRR must
    /// have arrived through DungeonReward first.
    /// </summary>
    public GuildDungeonPlayerReward GetMyReward()
    {
        for (int i = 0; i < mGDRR.player_reward.Length; i++) {
            if (mGDRR.player_reward[i].player_id == PlayerManager.me.id) {
                return mGDRR.player_reward[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Ids 3, 5 and 7 are skipped, and any other id in mDGSUR.dungeon_ids returns true. Example:
    /// [3, 7] gives false, and [3, 4] gives true. Requires mDGSUR.
    /// </summary>
    public bool getIsReward()
    {
        for (int i = 0; i < mDGSUR.dungeon_ids.Length; i++) {
            if (mDGSUR.dungeon_ids[i] == 3)
            {
                continue;
            }
            else if (mDGSUR.dungeon_ids[i] == 5)
            {
                continue;
            } else if (mDGSUR.dungeon_ids[i] == 7)
            {
                continue;
            }
            else
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// hasTime needs a stored single state with positive time and wave below max. Example: time 30,
    /// wave 2, max 5 and isEnterNugget false gives 1. getIsReward runs only when the left side of
    /// the || is false.
    /// </summary>
    public void UpdateShineFor_Nugget()
    {
        bool hasTime = false;

        if (null != mDGSSR && 0 < mDGSSR.time && mDGSSR.wave < mDGSSR.max)
        {
           hasTime = true;
        }

        if ((hasTime && !isEnterNugget) || getIsReward())
        {
            ManagerTemplate<RedPointManager>.instance.updateRedPoint("GUILD_NUGGEST", 1);
        }
        else
        {
            ManagerTemplate<RedPointManager>.instance.updateRedPoint("GUILD_NUGGEST", 0);
        }
    }

    private void OnGuildSingleState(params object[] args) 
    {
        mDGSSR = args[1] as DungeonGuildSingleStateResp;

        UpdateShineFor_Nugget();
    }

    /// <summary>
    /// The response is always stored. The panel and the red point are refreshed only while
    /// NuggetsPanel.nThis is set.
    /// </summary>
    private void OnGuildSingleUnreward(params object[] args)
    {
        
        mDGSUR = args[1] as DungeonGuildSingleUnrewardResp;
        if (NuggetsPanel.nThis!=null)
        {
            NuggetsPanel.nThis.UpdateSoonPlane();
            UpdateShineFor_Nugget();
        }
    }

    /// <summary>
    /// Unlike the other nugget handlers, this refreshes the red point unconditionally.
    /// </summary>
    private void OnGuildGuildState(params object[] args) {
        mGDGSR = args[1] as GuildDungeonGuildStateResp;
        UpdateShineFor_Nugget();
    }

    /// <summary>
    /// Here the panel must also be active in the hierarchy before the panel or the red point is
    /// refreshed.
    /// </summary>
    private void GuildRewardResp(params object[] args) {
        mGDGRR = args[1] as GuildDungeonGuildRewardResp;
        if (NuggetsPanel.nThis != null&& NuggetsPanel.nThis.gameObject.activeInHierarchy)
        {
            NuggetsPanel.nThis.UpdateSoonPlane();
            UpdateShineFor_Nugget();
        }
    }

    protected override void OnDispose()
    {
        // The instance outlives a relogin: the next login's first player update starts from -1 again.
        LastGuildID = -1;
        // Removes exactly the event and protocol pairs added in OnInit, including both 40045
        // handlers.
        PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "GET_HERO_INFO", EnterGameGetGuildInfo);
        PrireLin.Managers.EventManager.instance.RemoveEventListener(PlayerManager.instance, "UPDATE_PLAYER_INFO", OnUpdatePlayerInfo);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(40047, OnGetManorWarRank);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(40048, OnGetManorWarHpUpdate);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(40049, OnGetManorWarInfo);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(40056, OnGetManorWarReady);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(40045, OnGetManorStage);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(40015, OnGetAppliedPlayerComp);

        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(40001, OnGetMemberPlayerComp);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(40012, OnGetGuildInfo);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(40013, OnGetMyMemberInfo);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(40030, OnGetGuildRankInfo);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(32022, OnGuildSingleState);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(32023, OnGuildSingleUnreward);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(40054, OnGuildGuildState);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(40055, GuildRewardResp);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(40053, DungeonReward);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(40052, DungeonRankResp);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(40004, OnQuitResp);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(12606, DungeonStateResp);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(40058, BossDungeonResp);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(40060, DungeonFinishTimeResp);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(18013, ShineManager);
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(40045, ShineManager);
    }
    /// <summary>
    /// Opens the fight info view for each 40049 message and passes it the raw response.
    /// </summary>
    private void OnGetManorWarInfo(params object[] args)
    {
        NetProtocol.GuildWarFightInfoResp info = args[1] as NetProtocol.GuildWarFightInfoResp;
        GameObject obj = null;
        obj = ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Guild/AreaFightInfoView", true, string.Empty, 0, null, 100);
        AreaFightInfoView panel = obj.GetComponent<AreaFightInfoView>();
        panel.SetData(info);

    }

    /// <summary>
    /// Latest HP response. It is also sent as the payload of UPDATE_AREA_FIGHT_BLOOD_VIEW.
    /// </summary>
    public NetProtocol.GuildBossHpResp CurManorWarHpInfo;
    private void OnGetManorWarHpUpdate(params object[] args)
    {
        CurManorWarHpInfo = args[1] as NetProtocol.GuildBossHpResp;

        PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, "UPDATE_AREA_FIGHT_BLOOD_VIEW", CurManorWarHpInfo);
    }

    private void OnGetManorWarRank(params object[] args)
    {
        NetProtocol.GuildWarRankResp rankInfo = args[1] as NetProtocol.GuildWarRankResp;
        PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, "UPDATE_AREA_FIGHT_RANK_VIEW", rankInfo);
    }

    /// <summary>
    /// The event is dispatched before the red point is computed. Stages 3 and 4 set FET_AREA to 1,
    /// the same stages that IsManorWarStart treats as started.
    /// </summary>
    private void OnGetManorStage(params object[] args)
    {
        NetProtocol.GuildManorStageResp panel = args[1] as NetProtocol.GuildManorStageResp;
        manorStageInfo = panel;
        PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, "GET_GUILD_MANOR_STAGE_COMP");
        RedPointEventData data = null;
        if (manorStageInfo.stage == 3 || manorStageInfo.stage == 4)
        {
            data = new RedPointEventData(RedPointEventData.FuncType.FET_AREA, 1);
        }
        else
        {
            data = new RedPointEventData(RedPointEventData.FuncType.FET_AREA, 0);
        }
        ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)data._FunctionType, data.nData);

        ShineManager();
    }

    /// <summary>
    /// Does nothing until both this manor stage response and CampWarManager's stage response exist.
    /// FET_GONGCHENG is 1 when either can_reward is 1. Example: camp 0 and manor 1 gives 1.
    /// </summary>
    public void ShineManager(params object[] args)
    {
        if (null != manorStageInfo && null != ManagerTemplate<CampWarManager>.instance.stageResp)
        {
            int shine = 0;
            if (1 == ManagerTemplate<CampWarManager>.instance.stageResp.can_reward || 1 == manorStageInfo.can_reward)
            {
                shine = 1;
            }
            RedPointEventData data = new RedPointEventData(RedPointEventData.FuncType.FET_GONGCHENG, shine);
            ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)data._FunctionType, data.nData);

        }

    }


    #region 军团申请列表
    /// <summary>
    /// 获取军团申请列表
    /// </summary>
    public void GetAppliedPlayerList()
    {
        ProtocolManager.instance.SendMessage(40015);
    }

    /// <summary>
    /// 收到军团列表返回
    /// </summary>
    /// <param name="obj"></param>
    private void OnGetAppliedPlayerComp(params object[] args)
    {
        GuildInvoteListForMasterResp listResp = args[1] as GuildInvoteListForMasterResp;

        if (1 == listResp.type)
        {
            appliedPlayerDict = new Dictionary<long, InvoterInfo>();
            foreach (var item in listResp.lists)
            {
                // Dictionary.Add throws if one type-1 list carries the same id twice.
                appliedPlayerDict.Add(item.id, item);
            }
        }
        else if (2 == listResp.type || 3 == listResp.type)
        {
            foreach (var item in listResp.lists)
            {
                if (appliedPlayerDict.ContainsKey(item.id))
                {
                    // Removing before Add makes a repeated id replace the old entry instead of
                    // throwing.
                    appliedPlayerDict.Remove(item.id); 
                }
                appliedPlayerDict.Add(item.id, item);
            }
        }
        else if (4 == listResp.type)
        {
            foreach (var item in listResp.lists)
            {
                if (appliedPlayerDict.ContainsKey(item.id))
                {
                    appliedPlayerDict.Remove(item.id);
                }
            }
        }
        // A fresh list holding the current dictionary values is the event payload, so listeners do
        // not hold the dictionary itself.
        List<InvoterInfo> list = new List<InvoterInfo>();
        foreach (var item in appliedPlayerDict.Values)
        {
            list.Add(item);
            appliedPlayerList.Add(item);
        }
        PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, "GET_APPLIED_PLAYER_LIST_COMP", list);

        // The new-application tip appears only for type 2 and only for members at position 1 or 2.
        // The red point below also accepts position 3.
        if (2 == listResp.type)
        {
            if (ManagerTemplate<GuildManager>.instance.CanEditApplied())
            {
                TipsManager.ShowOTTip("guild_new_apply");
            }
        }

        updateShineMemberRecruit();
    }

    #endregion

    /// <summary>
    /// The GUILD_INFO red point is 1 when the member may handle applications (positions 1 to 3) and
    /// at least one applicant is pending. Otherwise it is 0.
    /// </summary>
    public void updateShineMemberRecruit()
    {
        if( CanEditAppliednew() && appliedPlayerDict.Count > 0)
          {
            ManagerTemplate<RedPointManager>.instance.updateRedPoint("GUILD_INFO", 1);
          }
        else
          {
            ManagerTemplate<RedPointManager>.instance.updateRedPoint("GUILD_INFO", 0);
          }
    }

    /// <summary>
    /// The same test as updateShineMemberRecruit, but it returns 1 or 2 instead of a red point
    /// value.
    /// </summary>
    public int memberRecruitStatus()
    {
        if (CanEditAppliednew() && appliedPlayerDict.Count > 0)
        {
            return 1;
        }
       else
        {
            return 2;
        }
    }

    /// <summary>
    /// 玩家信息发生变化
    /// </summary>
    /// <param name="obj"></param>
    private void OnUpdatePlayerInfo(params object[] args)
    {
        if (LastGuildID != PlayerManager.me.guild_id)
        {
            if (LastGuildID != -1)
            {//修改领主UI图标
                Facade.Instance.SendNotification("GUILD_REF_HOST_PANEL");

                if (PlayerManager.me.guild_id > 0)
                {
                    //成功加入军团
                    TipsManager.ShowOTTip("enter_new_guild_suc");
                }
                else
                {
                    //申请已经发送，待盟主回复
                    TipsManager.ShowTip(2101);
                }
            }

            LastGuildID = PlayerManager.me.guild_id;
            //没有军团的情况下加入军团，刷新军团信息
            GetGuildInfo();
        }
    }
    #region 军团信息

    /// <summary>
    /// 获取军团排行榜信息
    /// </summary>
    /// <param name="args"></param>
    private void OnGetGuildRankInfo(params object[] args)
    {
        NetProtocol.GuildGetRankInfoResp rankResp = args[1] as NetProtocol.GuildGetRankInfoResp;
        GuildRankList = new List<NetProtocol.GuildRankInfo>(rankResp.guild_rank_info);
        GuildRankList.Sort(delegate(NetProtocol.GuildRankInfo sp1, NetProtocol.GuildRankInfo sp2)
        {
            if (sp1.rank > sp2.rank)
                return 1;
            else if (sp1.rank < sp2.rank)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        });
    }

    /// <summary>
    /// 获取自己的详情
    /// </summary>
    /// <param name="args"></param>
    private void OnGetMyMemberInfo(params object[] args)
    {
        int result = (int)args[0];

        if (result == 0)
        {
            memberInfo = (args[1] as NetProtocol.MemberDetailInfoResp).info;
        }
        PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, "GET_GUILD_MEMBER_INFO");
    }

    private void EnterGameGetGuildInfo(params object[] args)
    {
        //退出游戏时在公会中
        if (PlayerManager.me.guild_id > 0)
        {
            IsInitHasGuild = true;
            GetGuildInfo();
        }
    }

    /// <summary>
    /// 获取军团信息
    /// </summary>
    public void GetGuildInfo(params object[] args)
    {
       
        memberDict.Clear();
        if (MemberInfoList != null)
        {
            MemberInfoList.Clear();
        }
        GetMemberPlayerList();
        ProtocolManager.instance.SendMessage(40012);
        ProtocolManager.instance.SendMessage(40013);

        ProtocolManager.instance.SendMessage(40058);

        if (GuildRankList == null)
        {
            ProtocolManager.instance.SendMessage(40030);
        }
    }
    /// <summary>
    /// Tips are decided before guildInfo is overwritten, because they compare the old value with
    /// the response. With no previous guildInfo, the player being master_id means creation and
    /// anything else means joining. A previous guild id above 0 with a response id of 0 means
    /// leaving.
    /// </summary>
    private void OnGetGuildInfo(params object[] args)
    {
        NetProtocol.GuildDetailInfoResp resp = args[1] as NetProtocol.GuildDetailInfoResp;
        if (!IsInitHasGuild)
        {
            if (guildInfo == null)
            {//加入军团
                if (PlayerManager.me.id == resp.info.master_id)
                {
                    TipsManager.ShowOTTip("create_guild_suc");
                    Facade.Instance.SendNotification("GUILD_SHOW_PANEL");
                }
                else
                {
                    TipsManager.ShowOTTip("join_guild_suc");
                }
            }
            else if (resp.info.id == 0 && guildInfo.id > 0)
            {
                TipsManager.ShowOTTip("quit_guild_suc");
            }

        }

        guildInfo = resp.info;
        PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, "GET_GUILD_INFO_COMP");
    }

    #endregion

    #region 军团成员列表
    /// <summary>
    /// 获取军团成员列表
    /// </summary>
    public void GetMemberPlayerList()
    {
        ProtocolManager.instance.SendMessage(40001);
    }

    /// <summary>
    /// 收到成员列表返回
    /// </summary>
    /// <param name="obj"></param>
    private void OnGetMemberPlayerComp(params object[] args)
    {
        NetProtocol.MemberListResp listResp = args[1] as NetProtocol.MemberListResp;

        if (1 == listResp.type)
        {
            memberDict = new Dictionary<long, MemberInfo>();
            foreach (var item in listResp.list)
            {
                memberDict.Add(item.id, item);
            }
        }
        else if (2 == listResp.type || 3 == listResp.type)
        {
            foreach (var item in listResp.list)
            {
                if (memberDict.ContainsKey(item.id))
                {
                    memberDict.Remove(item.id);
                }
                memberDict.Add(item.id, item);
            }
        }
        else if (4 == listResp.type)
        {
            foreach (var item in listResp.list)
            {
                if (memberDict.ContainsKey(item.id))
                {
                    memberDict.Remove(item.id);
                }
            }
        }
        List<MemberInfo> list = new List<MemberInfo>();
        // Counts are reset before the loop so they are recomputed, not accumulated across
        // responses. Position 2 goes to viceLeaderCount and position 3 to groupLeaderCount.
        viceLeaderCount = 0;
        groupLeaderCount = 0;
        foreach (var item in memberDict.Values)
        {
           byte position=item.position;
            if (position == 2)
            {
                viceLeaderCount += 1;
            }
            else if (position == 3)
            {
                groupLeaderCount += 1;
            }

            list.Add(item);
        }

        // dd refers to the same list object, so this sort orders list by ascending position, with
        // position 1 first. MemberInfoList then points at this new list.
        List<NetProtocol.MemberInfo> dd = list;
        dd.Sort(delegate(NetProtocol.MemberInfo sp1, NetProtocol.MemberInfo sp2)
        {
            if (sp1.position > sp2.position)
                return 1;
            else if (sp1.position < sp2.position)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        });

        MemberInfoList = list;
        PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, "GET_MEMBER_LIST_COMP", list);
    }
    #endregion

    /// <summary>
    /// Returns gid itself when it is in appliedGuildIDList. It returns 0 when the list is null or
    /// gid is absent, so a gid of 0 cannot be told apart from not found.
    /// </summary>
    public long getApplied(long gid) 
    {
        if (null == appliedGuildIDList) 
        {
            return 0;
        }
        foreach (var item in appliedGuildIDList) {
            if (item==gid) 
            {
                return item;
            }
        }
        return 0;
    }

    /// <summary>
    /// Looks up the row for the level after the current guild level. Example: guild level 4 finds
    /// level 5, and null comes back when the table has no such row. guildInfo must be set.
    /// </summary>
    public Config.GuildUplv GetGuildUpConfig()
    {
        return _guilduptpl.data.Find((e) => e.level == guildInfo.level + 1);
    }

    public Config.GuildDonate GetGuildDonateConfig(int id)
    {
        return _guildDonatetpl.data.Find((e) => e.id == id);
    }


    public Config.GuildUplv GetGuildUpConfig(int level)
    {
        return _guilduptpl.data.Find((e) => e.level == level);
    }

    public Config.GuildAreaInfo GetGuildAreaInfo(int areaID)
    {
        return _guildManortpl.data.Find((e) => e.id == areaID);
    }

    /// <summary>
    /// tipsID is widened from byte and compared with each row id. Find returns null when nothing
    /// matches.
    /// </summary>
    public Config.GuildLog GetData(byte tipsID)
    {
        return _guildLogtpl.data.Find((e) => e.id == tipsID);
    }

    /// <summary>
    /// Returns null for an id that is not in memberDict.
    /// </summary>
    internal NetProtocol.MemberInfo getMemberInfo(long id)
    {
        if (memberDict.ContainsKey(id))
        {
            return memberDict[id];
        }


        return null;
    }

    /// <summary>
    /// Returns the stored list itself, not a copy. It is null until the first 40030 response.
    /// </summary>
    public List<NetProtocol.GuildRankInfo> getGuildRankList()
    {
        return GuildRankList;
    }

    /// <summary>
    /// Copies MemberInfoList, sorts it by today_donate descending, then drops non-donors. Example:
    /// donations 5, 0, 12 give the list 12, 5. Removal walks backward so that RemoveAt does not
    /// shift the indices still to be visited. MemberInfoList must not be null.
    /// </summary>
    public List<MemberInfo> getDonateRankList()
    {

        MemberInfo[] memberInfoArr = MemberInfoList.ToArray();
        List<MemberInfo> list = new List<MemberInfo>(memberInfoArr);


        if (list.Count > 1)
        {
            list.Sort(delegate(NetProtocol.MemberInfo sp1, NetProtocol.MemberInfo sp2)
            {
                if (sp1.today_donate > sp2.today_donate)
                    return -1;
                else if (sp1.today_donate < sp2.today_donate)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            });
        }

        for (int i = list.Count - 1; i >= 0; i--)
        {
            MemberInfo play = list[i];
            if (play.today_donate <= 0)
            {
                list.RemoveAt(i);
            }
        }
        return list;
    }

    /// <summary>
    /// Returns a 1-based rank in the donation list, or 0 when the player is not in it. Example:
    /// sorted 12 (other), 5 (me) gives 2. With exactly one member, the result is 1 whenever that
    /// member donated, without comparing ids.
    /// </summary>
    public int getMyDonateRankPosition()
    {
        if (MemberInfoList.Count == 1)
        {
            if (MemberInfoList[0].today_donate > 0)
            {
                return 1;
            }
        }
        else
        {
            List<MemberInfo> list = getDonateRankList();
            for (int i = 0; i < list.Count; i++)
            {
                MemberInfo play = list[i];
                if (play.id == PlayerManager.me.id)
                {
                    return i + 1;
                }
            }
        }


        return 0;

    }

    /// <summary>
    /// "coin" selects index 1, and any other string selects index 2. Without memberInfo it returns
    /// a new record with remaincount 0. It returns null when memberInfo has no entry for that
    /// index.
    /// </summary>
    public NetProtocol.DonateCountInfo GetDonateCountData(string type = "coin")
    {
        int index = (type == "coin") ? 1 : 2;
        if (memberInfo == null)
        {
            NetProtocol.DonateCountInfo ret = new NetProtocol.DonateCountInfo();
            ret.index = (byte)index;
            ret.remaincount = 0;
            return ret;
        }
        NetProtocol.DonateCountInfo[] donateArr = memberInfo.donate_count;
        for (int i = 0; i < donateArr.Length; i++)
        {
            if (donateArr[i].index == index)
            {
                return donateArr[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Positions 1 and 2 only. This is the check behind the new-application tip.
    /// </summary>
    public bool CanEditApplied()
    {
        if (memberInfo == null)
        {
            return false;
        }
        return memberInfo.position == 1 || memberInfo.position == 2 ;
    }

    /// 副军团长判断用
    public bool CanEditAppliednew()
    {
        if (memberInfo == null)
        {
            return false;
        }
        return memberInfo.position == 1 || memberInfo.position == 2 || memberInfo.position == 3;
    }

    public bool CanQuitMember()
    {
        if (memberInfo == null)
        {
            return false;
        }
        return memberInfo.position == 1 || memberInfo.position == 2 || memberInfo.position == 3;
    }

    public bool CanLevelUpGuild()
    {
        if (memberInfo == null)
        {
            return false;
        }
        return memberInfo.position == 1;
    }

    public bool CanEditNotice()
    {
        if (memberInfo == null)
        {
            return false;
        }
        return memberInfo.position == 1;
    }

    /// <summary>
    /// Same test as CanLevelUpGuild and CanEditNotice: position 1, or false without memberInfo.
    /// </summary>
    public bool IsGuildLeader()
    {
        if (memberInfo == null)
        {
            return false;
        }

        return memberInfo.position == 1;
    }

    public bool CanArrangeMember()
    {
        if (memberInfo == null)
        {
            return false;
        }
        return memberInfo.position == 1 || memberInfo.position == 2;
    }

    /// <summary>
    /// The four stage properties split manorStageInfo.stage as follows: 1 is apply, 2 is match, 3
    /// and 4 are start, and 5 and 6 are end. Any other stage, or a missing stage response, makes
    /// all four false.
    /// </summary>
    public bool IsManorWarStart
    {
        get
        {
            if (manorStageInfo == null)
            {
                return false;
            }
            return manorStageInfo.stage == 3 || manorStageInfo.stage == 4;
        }
    }

    public bool IsManorWarEnd
    {
        get
        {
            if (manorStageInfo == null)
            {
                return false;
            }

            return manorStageInfo.stage == 5 || manorStageInfo.stage == 6;
        }
    }

    public bool IsManorWarApply
    {
        get
        {
            if (manorStageInfo == null)
            {
                return false;
            }

            return manorStageInfo.stage == 1;
        }
    }

    public bool IsManorWarMatch
    {
        get
        {
            if (manorStageInfo == null)
            {
                return false;
            }

            return manorStageInfo.stage == 2;
        }
    }
}
