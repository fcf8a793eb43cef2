/*
 * Keeps client-side state for the game's activity and offer screens: it loads the activity config
 * tables, caches the latest server response for each activity, and turns those caches into
 * red-point states and panel refreshes. OnInit loads the tables, builds the derived reward lists
 * and registers every protocol and event listener; OnDispose removes the same listeners and any
 * pending delayed refresh. Each protocol handler stores its payload from args[1] in a field or
 * dictionary and then, where wired, refreshes an open panel, a red-point key or a PureMVC
 * notification. Level-up, scene entry, gift-list changes and the general activity response all go
 * through UpdateAll. UpdateAll batches these into one delayed UpdateView, which reports each
 * ActivityType's enabled and notice flags to the new activity panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;

using Config;
using NetProtocol;
using PrireLin.Managers;
using ZALMERIOGame.UI;
using PureMVC.Interfaces;
using PrireLin;
/// <summary>
/// 新的活动界面 所有活动项和优惠项都集中在此界面上
/// 拆分此协议
/// </summary>
public class NewActivityManager : ManagerTemplate<NewActivityManager>
{
    // 对应活动ID 为 1
    public const int ID_LEVEL = 1, ID_YUEKA = 2, ID_RECHARGE = 3;

    /// <summary>
    /// The integer value of each member (GrowUp 0 through AccumulativeConsumeAct 7) is appended to
    /// "NEW_ACTIVITY" to form red-point keys in RegisterRedPointNode, so reordering members changes
    /// those keys.
    /// </summary>
    public enum ActivityType
    {
        GrowUp, // 成长计划
        FirstRecharge, // 首充
        Invent, // 投资
        Wing, // 超值翅膀
        Recharge, // 超值神装
        ContinueRecharge, // 连续充值奖励
        AccumulativeRechargeAct, // 累计充值活动
        AccumulativeConsumeAct, // 累计消费活动
    }

    /// <summary>
    /// Source rows for OnInit: entries with id ID_LEVEL, ID_RECHARGE or ID_YUEKA have their
    /// condiRewards resolved through activityCondtionTbl into the lists below.
    /// </summary>
    ActivityConfigTbl activityConfigTbl; // 活动物品配置表
    /// <summary>
    /// Looked up by GetData; must be loaded before activityConfigTbl is walked in OnInit, because
    /// every condiRewards id is resolved against it.
    /// </summary>
    AcitivityConditionConfigTbl activityCondtionTbl; // 领取物品 配置表
    ClashChallengeRewardDataTbl clashChallengeRewardTbl; // 助力挑战排行榜
    OpenServerActivityConfigTbl openServiceTbl; // 开服活动配置表
    OpenServerActivityRewardConfigTbl openServiceRewardTbl; // 开服活动单个活动 数据
    OnlineAwardCfgTbl onlineActivityRewardTbl;// 瓦尔基里神殿 配置表
    public ContinueRechargeRewardConfigTbl continueRechargeRewardConfigTbl;
    /// <summary>
    /// Condition rows for the ID_LEVEL activity, in config order; read by LevelNotice through the
    /// OpenServerListReward property.
    /// </summary>
    List<AcitivityConditionData> openServerListReward;
    /// <summary>
    /// Condition rows for the ID_RECHARGE activity; read by RechargeSumState through the
    /// RechargeSumListReward property.
    /// </summary>
    List<AcitivityConditionData> rechargeSumListReward;
    /// <summary>
    /// Keyed by the response's type field and overwritten on each AccumulationActivityResp; type 3
    /// is treated as consumption, and keys 2 and 3 drive the red points and toggle states.
    /// </summary>
    public Dictionary<int, AccumulationActivityResp> accumulativeActRespDic = new Dictionary<int, AccumulationActivityResp>();
    /// <summary>
    /// Filled by ActivitysInfoResp, keyed by ActivityInfo.id; GetActivityInfo reads it and logs an
    /// error when an id is absent.
    /// </summary>
    Dictionary<int, ActivityInfo> activityInfoDict;




    /// <summary>
    /// 砸蛋 每日可使用次数
    /// </summary>
    public int maxTimes = 0;

    /// <summary>
    /// 已经砸蛋的次数
    /// </summary>
    public int breakEggUsedTimes = 0;

    /// <summary>
    /// Looked up by GetBreakEggCfg; OnInit reads the daily limit from row id 1 right after loading
    /// this table.
    /// </summary>
    BreakEggDataTbl nBreakEggTbl;//敲蛋蛋表


    /// <summary>
    /// Latest accumulation-recharge response; storing it also triggers a refresh of the
    /// AccumulativeRechargeAct entry.
    /// </summary>
    public GetAccumulationRechargeResp ARR;
    /// <summary>
    /// Latest card response; GetCardShine reads card_infos from it, so card red points can only be
    /// computed once CardInfoResp has run.
    /// </summary>
    public GetCardInfoResp CIR;
    /// <summary>
    /// First condition row of the ID_YUEKA activity, resolved in OnInit; null if the config has no
    /// such activity.
    /// </summary>
    public AcitivityConditionData yuekaReward;
    public GetOpenActivityResp openserviceResp;
    public GetContinueRechargeResp continueRechargeResp;
    /// <summary>
    /// Holds only entries whose fm_id is 68, keyed by their type; key 2 is read as recharge and key
    /// 3 as consumption.
    /// </summary>
    public Dictionary<int, CumulativeRechargeConsumeInfo> nCumulativeRechargeConsumeInfoResp = new Dictionary<int, CumulativeRechargeConsumeInfo>();//新充值消费表
    public RechargeConsumeActivityConfigTbl rechargeConsumeActivityTBL;

    public NewRechargeConsumeActivityConfigTbl NewRechargeConsumeActTBL; // 新充值消费配置

    public RechargeConsumeActivityRewardConfigTbl rechargeConsumeActivityRewardTBL;
    public OperateActivityConfigTbl operateActivityConfigTbl;
    public OperateActivityRewardConfigTbl operateActivityrewardTbl;
    public ActivitycomposecfgTbl activityExchangeTbl;

    public FindBackConfigDataTbl nFindBackTbl;//找回表

    /// <summary>
    /// Set to the first fm_id 68 entry of the most recent continue-recharge info response; keeps
    /// its previous value when a response has no such entry.
    /// </summary>
    public ContinueRechargeInfo nContiueReInfoResp;

    public GrowGiftInfoResp growGiftInfoResp;//成长计划礼包
    public GrowGiftDataTbl growGiftDataTbl;//成长计划配置
    public KillBossActivityCfgTbl nKillBossActivity;

    /// <summary>
    /// Read by UpdateRed; each activity_infos entry's p_state of 1 lights red-point node 70, and 2
    /// counts as finished.
    /// </summary>
    public KillBossActivityInfoResp mKillBossInfoResp;

    /// <summary>
    /// Reset to false on every UpdateRed call and set true only when a claimable boss entry is
    /// found.
    /// </summary>
    public bool BossShine_Feedback = false;

    /// <summary>
    /// Public state that nothing in this class reads or writes.
    /// </summary>
    public ActivityType currentActivityViewType;

    /*以下为金天才活动System*/
    public DayChargeActivityInfoResp nDailyChargeResp; // 每日充值返利
    public SingleChargeActivityInfoResp nSingleChargeResp; // 单笔充值返利
    public WeekChargeRankResp nWeeklyChargeResp_Now; // 每周充值返利
    public WeekChargeRankResp nWeeklChargeResp_Bef; // 上周充值返利
    public TimeActivityInfoResp nGuildBossActResp; // 公会BOSS任务活动
    /// <summary>
    /// Searched by GetTimeActConfigByID; the type and subType of its rows decide which time
    /// activity a response belongs to and which red-point key it drives.
    /// </summary>
    TimeActivityConfigTbl nTimeActConfigTbl; // 全服活动总表
    TimeActiivtyRewardConfigTbl nTimeActRewardConfigTbl; // 全服活动奖励配置表
    public OpenServerInvestConfigTbl nInvestGoldConfigTbl; // 投资基金历练点配置

    public TimeActivityGuildPowerRankInfoResp nGuildPowerActResp;//公会战力活动
    /// <summary>
    /// Keyed by time_act_info.id; each new response for an id replaces the previous one, and
    /// entries are never removed.
    /// </summary>
    Dictionary<int, TimeActivityInfoResp> AllTimeActivityRespDictionary = new Dictionary<int, TimeActivityInfoResp>();//所有的活动数据

    /// <summary>
    /// 当前活动面板 当前的滚动活动
    /// </summary>
    public Dictionary<int, UIViewBase> AllTimeActivityUIViewBaseDictionary = new Dictionary<int, UIViewBase>();//所有的当前版本新加的活动Panle

    /// <summary>
    /// Only cached by OnGetGuildPKActInfoResp; nothing in this class derives state from it.
    /// </summary>
    public GuildPkActivityInfoResp nGuildPkInfoResp;	//公会PK活动

    /// <summary>
    /// Read by SetShineForGuildAct, where any act_info entry whose p_state equals the CanReceive
    /// status contributes one to the guild red point.
    /// </summary>
    public TeamworkActResp nTeamworkActResp;    //（10做12 11做13 活动） 全服活动任务相关
    public MergeExpStateResp nMergeExpResp;//合服奖励
    public MergeExpDataTbl nMergExpTbl;//合服奖励配置档
    public MergeExpRateDataTbl nMergRateTbl;//合服倍率配置档

    public PeopleBuyInfoResp peopleBuyInfoResp;
    public PeopleBuyReq peopleBuyRequest;
    public DataExhangePeopleBuyTbl dataExhangePeopleBuyTbl;
    public DataPeopleBuyTbl dataPeopleBuyTbl;
    /// <summary>
    /// Linear search by id; returns null when no row matches, and assumes the table was loaded in
    /// OnInit, since a null table would throw here.
    /// </summary>
    public CfgExhangePeopleBuy getCfgExchangePeopleBuy(int index)
    {
        return dataExhangePeopleBuyTbl.data.Find(e => e.id == index);
    }

    /// <summary>
    /// Same lookup pattern as the exchange table above; null on no match.
    /// </summary>
    public CfgPeopleBuy getCfgPeopleBuy(int index)
    {
        return dataPeopleBuyTbl.data.Find(e => e.id == index);
    }
    /// <summary>
    /// Lookup helpers for the recharge/consume tables; each uses List.Find, so the first row with
    /// the id wins and a missing id yields null.
    /// </summary>
    public RechargeConsumeActivityRewardData GetRechargeConsumeActivityRewardConfig(int index)
    {
        return rechargeConsumeActivityRewardTBL.data.Find(e => e.id == index);
    }
    public RechargeConsumeActivityConfig GetRechargeConsumeActivityConfig(int index)
    {
        return rechargeConsumeActivityTBL.data.Find(e => e.id == index);
    }
    public NewRechargeConsumeActivityConfig NewGetRechargeConsumeActConfig(int index)
    {
        return NewRechargeConsumeActTBL.data.Find(e => e.id == index);
    }


    /// <summary>
    /// Returns the first continue-recharge reward row with this id, or null.
    /// </summary>
    public ContinueRechargeRewardConfig GetContinueRechargeRewardConfig(int index)
    {
        return continueRechargeRewardConfigTbl.data.Find(e => e.id == index);
    }

    public PlayerFindBackInfoResp findBackInfoResp;
    public PlayerStartHangResp playerStartHangResp;//开始挂机

    /// <summary>
    /// The three invest caches are private so that UpdateInvestView can replay them into the panel
    /// when it opens, without waiting for new server messages.
    /// </summary>
    private OpenServerInvestGlobalStateResp investGlobalStateResp;
    private OpenServerInvestStateResp investStateResp;
    private OpenServerInvestRankResp investRankResp;

    public TimeActivityGuildRankInfoResp nGuildRankInfoResp;

    /// <summary>
    /// Non-null only while a delayed UpdateAll refresh is pending; UpdateAll uses it as a debounce
    /// flag and OnDispose cancels it.
    /// </summary>
    private DelayRun delayRun;

    /// <summary>
    /// Unlike the Find-based getters above, this tolerates an unloaded table and returns null both
    /// then and when no row has the id.
    /// </summary>
    public Config.KillBossActivityCfg GetCfgByid(int id)
    {
        if (nKillBossActivity != null)
        {
            for (int i = 0; i < nKillBossActivity.data.Count; i++)
            {
                if (nKillBossActivity.data[i].id == id)
                {
                    return nKillBossActivity.data[i];
                }
            }
        }
        return null;

    }
    /// <summary>
    /// 红点
    /// </summary>
    /// <param name="isShield"></param>
    public void UpdateRed(bool isShield =false)
    {
        // Clearing the flag first means a stale true from an earlier response cannot survive once
        // no entry is claimable.
        BossShine_Feedback = false;
        int finishedCount = 0;
        if (mKillBossInfoResp != null)
        {
            for (int i = 0; i < mKillBossInfoResp.activity_infos.Length; i++)
            {
                // The first claimable entry wins immediately: node 70 is lit and the method
                // returns, so finishedCount is never completed in that case.
                if (mKillBossInfoResp.activity_infos[i].p_state == 1)
                {
                    ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode(70, 1, true);
                    BossShine_Feedback = true;
                    return;
                }
                if (mKillBossInfoResp.activity_infos[i].p_state == 2)
                {
                    finishedCount++;
                }
            }
            // Some entries remain unfinished but none are claimable: the node stays lit unless
            // isShield asks to suppress it. When every entry has p_state 2, or no data has arrived,
            // the node is cleared below.
            if (finishedCount < mKillBossInfoResp.activity_infos.Length)
            {
                int state = 1;
                if(isShield)
                {
                    state = 0;
                }
                ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode(70, state, true);
                return;
            }
        }
        // Reached when there is no boss data yet or when every entry has p_state 2.
        ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode(70, 0, true);
    }




    protected override void OnInit()
    {
        // Every table is fetched once here; the getters below assume these fields are populated
        // and most of them do not null-check.
        nKillBossActivity = ManagerTemplate<DataManager>.instance.GetData<KillBossActivityCfgTbl>(ResConfig.TPL_KILL_BOSS_REWARD);
        clashChallengeRewardTbl = ManagerTemplate<DataManager>.instance.GetData<ClashChallengeRewardDataTbl>(ResConfig.TPL_CLASH_CHALLENGE_REWARD);
        activityConfigTbl = ManagerTemplate<DataManager>.instance.GetData<ActivityConfigTbl>(ResConfig.TPL_ACTIVITY_CONFIG);
        activityCondtionTbl = ManagerTemplate<DataManager>.instance.GetData<AcitivityConditionConfigTbl>(ResConfig.TPL_ACTIVITY_CONDITION_CONFIG);
        openServiceTbl = ManagerTemplate<DataManager>.instance.GetData<OpenServerActivityConfigTbl>(ResConfig.TPL_OPEN_SERVICE_CONFIG);
        openServiceRewardTbl = ManagerTemplate<DataManager>.instance.GetData<OpenServerActivityRewardConfigTbl>(ResConfig.TPL_OPEN_SERVICE_REWARD_CONFIG);
        onlineActivityRewardTbl = ManagerTemplate<DataManager>.instance.GetData<OnlineAwardCfgTbl>(ResConfig.TPL_ONLINE_ACTIVITY_REWARD_CONFIG);
        continueRechargeRewardConfigTbl = ManagerTemplate<DataManager>.instance.GetData<ContinueRechargeRewardConfigTbl>(ResConfig.TPL_CONTINUE_RECHARGE_REWARD_CONFIG);

        growGiftDataTbl = ManagerTemplate<DataManager>.instance.GetData<GrowGiftDataTbl>(ResConfig.TBL_GROW_GIFT_DATA_TBL);

        rechargeConsumeActivityTBL = ManagerTemplate<DataManager>.instance.GetData<RechargeConsumeActivityConfigTbl>(ResConfig.TBL_RECHARGE_CONSUME_ACTIVITY_CONFIG);
        NewRechargeConsumeActTBL = ManagerTemplate<DataManager>.instance.GetData<NewRechargeConsumeActivityConfigTbl>(ResConfig.TBL_NEW_RECHARGE_CONSUME_ACTIVITY_CONFIG);

        rechargeConsumeActivityRewardTBL = ManagerTemplate<DataManager>.instance.GetData<RechargeConsumeActivityRewardConfigTbl>(ResConfig.TBL_RECHARGE_CONSUME_ACTIVITY_REWARD_DATA);
        operateActivityConfigTbl = ManagerTemplate<DataManager>.instance.GetData<OperateActivityConfigTbl>(ResConfig.TBL_OPERATEACTIVITYCONFIGTBL);
        operateActivityrewardTbl = ManagerTemplate<DataManager>.instance.GetData<OperateActivityRewardConfigTbl>(ResConfig.TBL_OPERATEACTIVITYREWARDCONFIGTBL);
        activityExchangeTbl = ManagerTemplate<DataManager>.instance.GetData<ActivitycomposecfgTbl>(ResConfig.TBL_ACTIVITYEXCHANGETBL);

        nTimeActConfigTbl = ManagerTemplate<DataManager>.instance.GetData<TimeActivityConfigTbl>(ResConfig.TBL_TIMEACTTBL);
        nTimeActRewardConfigTbl = ManagerTemplate<DataManager>.instance.GetData<TimeActiivtyRewardConfigTbl>(ResConfig.TBL_TIMEACTREWARDTBL);
        nInvestGoldConfigTbl = ManagerTemplate<DataManager>.instance.GetData<OpenServerInvestConfigTbl>(ResConfig.TBL_OPEN_SERVER_INVESTTBL);

        nMergExpTbl = ManagerTemplate<DataManager>.instance.GetData<MergeExpDataTbl>(ResConfig.TBL_MERG_EXP_TBL);
        nMergRateTbl = ManagerTemplate<DataManager>.instance.GetData<MergeExpRateDataTbl>(ResConfig.TBL_MERG_RATE_TBL);

        nFindBackTbl = ManagerTemplate<DataManager>.instance.GetData<FindBackConfigDataTbl>(ResConfig.TBL_FIND_BACK_CONFIG_TBL);

        dataExhangePeopleBuyTbl = ManagerTemplate<DataManager>.instance.GetData<DataExhangePeopleBuyTbl>(ResConfig.TBL_DATA_EXCHANGE_PEOPLE_BUY);
        dataPeopleBuyTbl = ManagerTemplate<DataManager>.instance.GetData<DataPeopleBuyTbl>(ResConfig.TBL_DATA_PEOPLE_BUY);

        // The lists and dictionary are created before the config walk because the ForEach lambda
        // appends to them.
        openServerListReward = new List<AcitivityConditionData>();
        rechargeSumListReward = new List<AcitivityConditionData>();
        activityInfoDict = new Dictionary<int, ActivityInfo>();
        // Only ids ID_LEVEL, ID_RECHARGE and ID_YUEKA are handled; rows with any other id are
        // ignored. For ID_YUEKA just the first condiRewards entry is kept, and an empty list there
        // would throw.
        activityConfigTbl.data.ForEach(e =>
        {
            switch (e.id)
            {
                case ID_LEVEL:
                    e.condiRewards.ForEach(f => openServerListReward.Add(GetData(f)));
                    break;
                case ID_RECHARGE:
                    e.condiRewards.ForEach(f => rechargeSumListReward.Add(GetData(f)));
                    break;
                case ID_YUEKA:
                    yuekaReward = GetData(e.condiRewards[0]);
                    break;
            }
        }
        );

        nBreakEggTbl = ManagerTemplate<DataManager>.instance.GetData<BreakEggDataTbl>(ResConfig.TBL_BREAK_EGG);
        // Requires a break-egg config row with id 1; the daily limit is copied once here and is
        // not re-read later.
        maxTimes = GetBreakEggCfg(1).dailyTimes;

        // Every listener added here has a matching removal in OnDispose; a handler added to one
        // list and not the other would keep firing after disposal.
        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.GET_ACTIVITYS_INFO_RESP, ActivitysInfoResp);
        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.GET_ACCUMULATION_RECHARGE_RESP, AccmulationRechargeResp);
        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.GET_CARD_INFO_RESP, CardInfoResp);
        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.GET_OPEN_ACTIVITY_RESP, _OpenServiceResp);
        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.GET_CONTINUE_RECHARGE_RESP, _ContinueRechargeResp);
        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.GET_ACCUMULATION_ACTIVITY_RESP, OnAccumulationActivityResp);

        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.CONTINUE_RECHARGE_INFO_RESP, NewRechargeInfo);
        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.CUMULATIVE_RECHARGE_CONSUME_INFO_RESP, NewCumulativeConsume);
        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.KILL_BOSSACTIVITYINFORESP, OnGetKillBossResp);
        //金天才
        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.DAY_CHARGE_ACTIVITY_INFO_RESP, OnGetDailyRechargeResp);
        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.SINGLE_CHARGE_ACTIVITY_INFO_RESP, OnGetSingleRechargeResp);
        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.WEEK_CHARGE_RANK_RESP, OnGetWeeklyRankInfoResp);

        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.TIME_ACTIVITY_INFO_RESP, OnGetAllTimeActInfoResp);
        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.TIME_ACTIVITY_GUILD_RANK_REQ, OnGetGuildRankInfoResp);
        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.TIME_ACTIVITY_GUILD_POWER_RANK_RESP, OnGetGuildPowerInfoResp);
        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.GUILD_PK_ACTIVITY_INFO_RESP, OnGetGuildPKActInfoResp);
        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.TEAMWORK_ACTIVITY_INFO_RESP, OnTeamworkActInfoResp);

        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.OPEN_SERVER_INVEST_GLOBAL_STATE_RESP, OnInvestActivityStateResp);
        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.OPEN_SERVER_INVEST_STATE_RESP, OnMyInvestStateResp);
        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.OPEN_SERVER_INVEST_RANK_RESP, OnInvestRankResp);

        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.MERGE_EXP_ACTIVITY_INFO_RESP, MergeExpRespCom);

        //找回
        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.FIND_BACK_ACT_RESP, OnFindBackResp);
        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.OPEN_SERVER_EXP_HANG_STATE_RESP, OnFindBackStateResp);

        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.GET_BREAK_EGG_RESP, updateBreakEggTimes);

        ProtocolManager.instance.AddProtocolListener((int)ProtocolId.PEOPLE_BUY_INFO_RESP,OnPeopleBuyInfoResp);

        // These three events all lead to UpdateAll, which coalesces them into a single delayed
        // refresh.
        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_ENTERED", FirstEnterMap, false, false);
        EventManager.instance.AddEventListener(ManagerTemplate<PlayerManager>.instance, "UPDATE_PLAYER_INFO", UpdatePlayerInfo, false, false);
        EventManager.instance.AddEventListener(EventManager.instance, "update_gift_list", UpdateGiftList, false, false);
        // Both keys start hidden; the daily and weekly recharge handlers switch them on once their
        // first response arrives.
        LastActivityComPanel.SetKey("UI/Prefab/LastActivity/DailyFirstRechargeView", false);
        LastActivityComPanel.SetKey("UI/Prefab/LastActivity/WeeklyRechargeView", false);







        // Must run after the tables load and before any red-point update, because handlers update
        // the keys this registers.
        RegisterRedPointNode();
    }

    /// <summary>
    /// Sends the open-activity request once per manager lifetime: isFirst starts true and is
    /// cleared on the first call, so later player-info updates send nothing.
    /// </summary>
    private void SendMessageIntoTheGame()
    {

        if (isFirst)
        {
            GetOpenInfo((short)ProtocalEnums.OPEN_ACTIVITY_TYPE_LVFIRST_RECHAREG);
        }
        isFirst = false;
       
    }



    /// <summary>
    /// Mirrors OnInit's registrations, then cancels any pending delayed refresh so the tick
    /// callback cannot run against a disposed manager.
    /// </summary>
    protected override void OnDispose()
    {
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.GET_ACTIVITYS_INFO_RESP, ActivitysInfoResp);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.GET_ACCUMULATION_RECHARGE_RESP, AccmulationRechargeResp);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.GET_CARD_INFO_RESP, CardInfoResp);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.GET_OPEN_ACTIVITY_RESP, _OpenServiceResp);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.GET_CONTINUE_RECHARGE_RESP, _ContinueRechargeResp);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.GET_ACCUMULATION_ACTIVITY_RESP, OnAccumulationActivityResp);

        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.CONTINUE_RECHARGE_INFO_RESP, NewRechargeInfo);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.CUMULATIVE_RECHARGE_CONSUME_INFO_RESP, NewCumulativeConsume);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.KILL_BOSSACTIVITYINFORESP, OnGetKillBossResp);



        //金天才
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.DAY_CHARGE_ACTIVITY_INFO_RESP, OnGetDailyRechargeResp);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.SINGLE_CHARGE_ACTIVITY_INFO_RESP, OnGetSingleRechargeResp);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.WEEK_CHARGE_RANK_RESP, OnGetWeeklyRankInfoResp);

        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.TIME_ACTIVITY_INFO_RESP, OnGetAllTimeActInfoResp);

        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.TIME_ACTIVITY_GUILD_RANK_REQ, OnGetGuildRankInfoResp);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.TIME_ACTIVITY_GUILD_POWER_RANK_RESP, OnGetGuildPowerInfoResp);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.GUILD_PK_ACTIVITY_INFO_RESP, OnGetGuildPKActInfoResp);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.TEAMWORK_ACTIVITY_INFO_RESP, OnTeamworkActInfoResp);

        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.OPEN_SERVER_INVEST_GLOBAL_STATE_RESP, OnInvestActivityStateResp);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.OPEN_SERVER_INVEST_STATE_RESP, OnMyInvestStateResp);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.OPEN_SERVER_INVEST_RANK_RESP, OnInvestRankResp);

        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.MERGE_EXP_ACTIVITY_INFO_RESP, MergeExpRespCom);

        //找回
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.FIND_BACK_ACT_RESP, OnFindBackResp);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.OPEN_SERVER_EXP_HANG_STATE_RESP, OnFindBackStateResp);

        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.GET_BREAK_EGG_RESP, updateBreakEggTimes);

        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolId.PEOPLE_BUY_INFO_RESP,OnPeopleBuyInfoResp);

        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_ENTERED", FirstEnterMap);
        EventManager.instance.RemoveEventListener(ManagerTemplate<PlayerManager>.instance, "UPDATE_PLAYER_INFO", UpdatePlayerInfo);
        EventManager.instance.RemoveEventListener(EventManager.instance, "update_gift_list", UpdateGiftList);
        if(delayRun!=null)
        {
            ZALMERIOBaseEngine.RemoveTickObject(delayRun);
            delayRun = null;
        }
    }


    /// <summary>
    /// Sends the chosen amount as an invest request; results come back through the invest state and
    /// rank handlers below.
    /// </summary>
    public void InvestGold(int gold)
    {
        OpenServerInvestReq req = new OpenServerInvestReq();
        req.num = gold;

        PrireLin.Managers.ProtocolManager.instance.SendMessage((int)ProtocolId.OPEN_SERVER_INVEST_REQ, req);
    }

    /// <summary>
    /// Replays each cached invest response into its handler, wrapping it as { 0, resp } because
    /// every handler reads its payload from args[1]. The title refresh uses time activity id 2, and
    /// each part is skipped until its data has arrived.
    /// </summary>
    public void UpdateInvestView()
    {
        if (GetAllTimeActivityResp(2) != null)
        {
            OnUpdateInvestTitle();
        }
        if (investGlobalStateResp != null)
        {
            OnInvestActivityStateResp(new object[] { 0, investGlobalStateResp });
        }

        if (investStateResp != null)
        {
            OnMyInvestStateResp(new object[] { 0, investStateResp });
        }

        if (investRankResp != null)
        {
            OnInvestRankResp(new object[] { 0, investRankResp });
        }

    }




    #region 投资消息返回处理

    /// <summary>
    /// Pushes the time-activity response with id 2 to the gold investment title; the panel is
    /// refreshed only if it is currently open.
    /// </summary>
    void OnUpdateInvestTitle()
    {
        TimeActivityInfoResp timeActivityInfoResp = GetAllTimeActivityResp(2);

        OpenServiceComPanel panel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/ExcitingAct/OpenServiceComPanel") as OpenServiceComPanel;
        if (panel != null)
        {
            panel.UpdatePart<GoldInvestmentView>(GoldInvestmentView.UpdateType.Title, timeActivityInfoResp);
        }
    }

    #endregion

    /// <summary>
    /// Caches the hang-up start response, forwards it to the experience find-back view when the
    /// daily panel is open, and notifies listeners in either case.
    /// </summary>
    void OnFindBackStateResp(params object[] args)//开始挂机
    {
        playerStartHangResp = args[1] as PlayerStartHangResp;
        DailyActivityView dailyPanel = (DailyActivityView)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/DailyActivity/DailyActivityPanel");
        if (dailyPanel)
        {
            dailyPanel.UpdatePart<ExpFindView>(ExpFindView.UpdateType.State, playerStartHangResp);
        }
        Facade.Instance.SendNotification("UPDATE_EXP_FIND_VIEW");
    }

    /// <summary>
    /// Each EXP_PILL entry refreshes the experience view and its red point; the resource view and
    /// its red point are refreshed once after the loop, whatever entries arrived.
    /// </summary>
    void OnFindBackResp(params object[] args)
    {

        findBackInfoResp = args[1] as PlayerFindBackInfoResp;
        DailyActivityView dailyPanel = (DailyActivityView)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/DailyActivity/DailyActivityPanel");


        foreach (IdReward a in findBackInfoResp.id_reward)
        {
            if (a.id == (int)DataStructs.MGRType.EXP_PILL)//经验找回
            {
                if (dailyPanel)
                {

                    dailyPanel.UpdatePart<ExpFindView>(ExpFindView.UpdateType.Update, a);
                }
                Facade.Instance.SendNotification("UPDATE_EXP_FIND_VIEW");
                UpdateShineFor_EXP_FIND();
            }
        }
        if (dailyPanel)
        {
            dailyPanel.UpdatePart<ResourceFindView>();
        }
        UpdateShineFor_RES_FIND();
    }


    /// <summary>
    /// Null when no find-back response has arrived yet or when the id is not in it; otherwise the
    /// first matching entry.
    /// </summary>
    public IdReward GetFindBackInfoById(int id)
    {
        if (findBackInfoResp == null)
        {
            return null;
        }

        foreach (IdReward a in findBackInfoResp.id_reward)
        {
            if (a.id == id)
            {
                return a;
            }
        }
        return null;
    }


    #region 投资消息返回处理
    /// <summary>
    /// Each invest handler caches its response before touching the UI, so UpdateInvestView can
    /// replay it later even if the panel was closed now.
    /// </summary>
    private void OnInvestActivityStateResp(params object[] args)
    {
        investGlobalStateResp = args[1] as OpenServerInvestGlobalStateResp;

        OpenServiceComPanel panel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/ExcitingAct/OpenServiceComPanel") as OpenServiceComPanel;
        if (panel != null)
        {
            panel.UpdatePart<GoldInvestmentView>(GoldInvestmentView.UpdateType.State, investGlobalStateResp);
        }
    }

    private void OnMyInvestStateResp(params object[] args)
    {
        investStateResp = args[1] as OpenServerInvestStateResp;

        OpenServiceComPanel panel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/ExcitingAct/OpenServiceComPanel") as OpenServiceComPanel;
        if (panel != null)
        {
            panel.UpdatePart<GoldInvestmentView>(GoldInvestmentView.UpdateType.Info, investStateResp);
        }
    }

    private void OnInvestRankResp(params object[] args)
    {
        investRankResp = args[1] as OpenServerInvestRankResp;
        OpenServiceComPanel panel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/ExcitingAct/OpenServiceComPanel") as OpenServiceComPanel;
        if (panel != null)
        {
            panel.UpdatePart<GoldInvestmentView>(GoldInvestmentView.UpdateType.Rank, investRankResp);
        }
    }



    #endregion

    /// <summary>
    /// Most recent time-activity response of any id; setTimeActivityShine computes its red point
    /// from this single response only.
    /// </summary>
    TimeActivityInfoResp _Fxresp;
    /// <summary>
    /// The guild activity red point is recomputed only when the teamwork payload cast succeeds.
    /// </summary>
    void OnTeamworkActInfoResp(params object[] args)
    {
        nTeamworkActResp = args[1] as TeamworkActResp;
        if (nTeamworkActResp != null)
        {
            SetShineForGuildAct();
        }
    }

    void MergeExpRespCom(params object[] args)
    {
        nMergeExpResp = args[1] as MergeExpStateResp;
    }

    void OnGetGuildPKActInfoResp(params object[] args)
    {
        nGuildPkInfoResp = args[1] as GuildPkActivityInfoResp;
    }

    /// <summary>
    /// The boss panel is refreshed before the red point is recalculated; the mount manager's
    /// feedback flag is then reset on every response.
    /// </summary>
    void OnGetKillBossResp(params object[] args)
    {
        mKillBossInfoResp = args[1] as KillBossActivityInfoResp;
        BossActView activityPanel = (BossActView)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Activity/BossAct/BossActView");
        if (activityPanel != null)
        {
            activityPanel.UpdateDataPlane();

        }
        // A non-null response is always passed as isShield, so the unfinished-but-not-claimable
        // branch of UpdateRed clears node 70 after a boss response; only claimable entries keep it
        // lit.
        bool isShield = mKillBossInfoResp != null ? true : false;
        UpdateRed(isShield);
        ManagerTemplate<MountManager>.instance.UpdateShine_FeedBack(false);
    }

    /// <summary>
    /// 收到每日充值返回信息
    /// </summary>
    /// <param name="args"></param>
    void OnGetDailyRechargeResp(params object[] args)
    {
        // Receiving data reveals the daily first-recharge view and recomputes the
        // DAILY_RECHARGE_GOLD red point.
        nDailyChargeResp = args[1] as DayChargeActivityInfoResp;
        LastActivityComPanel.SetKey("UI/Prefab/LastActivity/DailyFirstRechargeView", true);
        RedPointForGoldAct(1);
    }
    /// <summary>
    /// 收到单笔充值返回信息
    /// </summary>
    /// <param name="args"></param>
    void OnGetSingleRechargeResp(params object[] args)
    {
        // Only caches; the SINGLE_RECHARGE_GOLD red point changes only when RedPointForGoldAct(2)
        // is called.
        nSingleChargeResp = args[1] as SingleChargeActivityInfoResp;
    }
    /// <summary>
    /// 请求某一周充值信息
    /// </summary>
    /// <param name="type"></param>
    public void WeeklyInfoReQ(byte type)
    {
        // type 0 asks for the current week and 1 for the previous week, matching how
        // OnGetWeeklyRankInfoResp files the reply.
        WeekChargeRankReq req = new WeekChargeRankReq();
        req.type = type;
        ProtocolManager.instance.SendMessage((int)ProtocolId.WEEK_CHARGE_RANK_REQ, req);
    }

    /// <summary>
    /// 收到每周充值信息返回
    /// </summary>
    /// <param name="args"></param>
    void OnGetWeeklyRankInfoResp(params object[] args)
    {
        // A current-week reply (type 0) reveals the weekly view and chains a request for the
        // previous week, so one call with 0 fetches both; other type values are ignored.
        WeekChargeRankResp temp = args[1] as WeekChargeRankResp;
        if (temp != null)
        {
            if (temp.type == 0)
            {
                nWeeklyChargeResp_Now = temp;
                LastActivityComPanel.SetKey("UI/Prefab/LastActivity/WeeklyRechargeView", true);

                WeeklyInfoReQ(1);
            }
            else if (temp.type == 1)
            {
                nWeeklChargeResp_Bef = temp;
            }
        }
    }

    /// <summary>
    /// 活动ViewData 的 设置获取删除
    /// </summary>
    /// <param name="activityID"></param>
    /// <param name="view"></param>
    /// <param name="type"></param>
    public void SetActivityViewDataBundle(int activityID, UIViewBase view, string type="add")
    {
        // Any type other than "add" removes the binding. Adding an id that is already bound logs
        // an error but still replaces the earlier view.
        if (type == "add")
        {
            if (AllTimeActivityUIViewBaseDictionary.ContainsKey(activityID))
            {
                Debug.LogError("Error!!!!!!!!  activity  bundled view will be replaced!!     AllTimeActivityUIViewBaseDictionary has contains view with activityid: " + activityID);
            }
            AllTimeActivityUIViewBaseDictionary[activityID] = view;
        }
        else
        {
            if (AllTimeActivityUIViewBaseDictionary.ContainsKey(activityID))
            {
                AllTimeActivityUIViewBaseDictionary.Remove(activityID);
            }
        }
    }

    /// <summary>
    /// 收到全服投放通知
    /// </summary>
    /// <param name="args"></param>
    void OnGetAllTimeActInfoResp(params object[] args)
    {
        // The payload is recorded both as the latest response and under its id, and a guild rank
        // request goes out on every time-activity message.
        TimeActivityInfoResp nTemp = args[1] as TimeActivityInfoResp;
        _Fxresp = nTemp;
        AllTimeActivityRespDictionary[nTemp.time_act_info.id] = nTemp;               //获取全服的活动数据信息

        GetGuildRankinfoReQ();

        // A bound view is refreshed only while its GameObject is active in the hierarchy; inactive
        // or destroyed views keep their old data until they rebind.
        if (AllTimeActivityUIViewBaseDictionary.ContainsKey(nTemp.time_act_info.id))
        {
            UIViewBase uIViewBase = AllTimeActivityUIViewBaseDictionary[nTemp.time_act_info.id];
            if (uIViewBase != null)
            {
                if (uIViewBase.gameObject.activeInHierarchy)
                {
                    uIViewBase.BaseUpdateData(nTemp);                                        //更新活动数据
                }
            }
        }
        // The guild boss response gets its own field because SetShineForGuildAct combines it with
        // the teamwork data.
        if (nTemp.time_act_info.id == (int)DataStructs.PlayerGoldActivityID.GuildBoss)
        {
            nGuildBossActResp = nTemp;
            SetShineForGuildAct();
        }
        setTimeActivityShine();
    }
    /// <summary>
    /// 
    /// 根据类型和子类型获取活动数据信息
    /// </summary>
    /// <param name="Type">类型</param>
    /// <param name="SubType">子类型</param>
    /// <returns></returns>
    public TimeActivityInfoResp getTimeActivityResp(int Type,int SubType)
    {
        // Returns the first cached response whose config row matches both type and subType, in
        // dictionary enumeration order; null if none does or if no config row exists for an id.
        // Every entry visited is logged.
        foreach (KeyValuePair<int, TimeActivityInfoResp> entry in AllTimeActivityRespDictionary)
        {
            Debug.Log("============================key:" + entry.Key);
            TimeActivityInfoResp resp = entry.Value;
            int id = resp.time_act_info.id;
            {
                CfgActivityActivityData cfg = GetTimeActConfigByID(id);
                if (cfg != null && cfg.type == Type && cfg.subType == SubType)
                {
                    return resp;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Same search as above but matching subType alone, so several activity types sharing a subType
    /// resolve to whichever is enumerated first.
    /// </summary>
    public TimeActivityInfoResp getTimeActivityResp(int SubType)
    {
        foreach (KeyValuePair<int, TimeActivityInfoResp> entry in AllTimeActivityRespDictionary)
        {
            TimeActivityInfoResp resp = entry.Value;
            int id = resp.time_act_info.id;
            {
                CfgActivityActivityData cfg = GetTimeActConfigByID(id);
                if (cfg != null && cfg.subType == SubType)
                {
                    return resp;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 
    /// 根据ACT_ID获取活动数据信息
    /// </summary>
    /// <param name="act_id">act_id</param>
    /// <returns></returns>
    public TimeActivityInfoResp GetAllTimeActivityResp(int act_id)
    {
        // Null until a time-activity response for this id has arrived.
        if(AllTimeActivityRespDictionary.ContainsKey(act_id))
        {
            return AllTimeActivityRespDictionary[act_id];
        }
        return null;
    }

    /// <summary>
    /// 公会排行返回
    /// </summary>
    /// <param name="args"></param>
    void OnGetGuildRankInfoResp(params object[] args)
    {
        nGuildRankInfoResp = args[1] as TimeActivityGuildRankInfoResp;
    }
    void OnGetGuildPowerInfoResp(params object[] args)
    {
        nGuildPowerActResp = args[1] as TimeActivityGuildPowerRankInfoResp;
    }

    /// <summary>
    /// 请求公会排行
    /// </summary>
    public void GetGuildRankinfoReQ()
    {
        // Sent without a body; the reply is cached by OnGetGuildRankInfoResp.
        ProtocolManager.instance.SendMessage((int)ProtocolId.TIME_ACTIVITY_GUILD_RANK_REQ, null);
    }

    /// <summary>
    /// 请求公会战力排行
    /// </summary>
    public void GetGuildPowerinfoReQ()
    {
        ProtocolManager.instance.SendMessage((int)ProtocolId.TIME_ACTIVITY_GUILD_POWER_RANK_REQ, null);
    }

    /// <summary>
    /// 全服活动红点
    /// </summary>
    /// <param name="index"> 1:每日充值红点 ，2：单笔充值返利</param>
    public void RedPointForGoldAct(byte index)
    {
        // Each branch lights its key with 1 if any entry has p_state 1, otherwise clears it with
        // 0; index values other than 1 and 2 change nothing.
        if (index == 1)
        {
            int state = 0;
            if (nDailyChargeResp != null)
            {
                foreach (ActInfo act in nDailyChargeResp.continue_recharge_info)
                {
                    if (act.p_state == 1)
                    {
                        state = 1;
                        break;
                    }
                }
            }
            ManagerTemplate<RedPointManager>.instance.updateRedPoint("DAILY_RECHARGE_GOLD", state);
        }
        else if (index == 2)
        {
            int state = 0;
            if (nSingleChargeResp != null)
            {
                foreach (ActInfo act in nSingleChargeResp.continue_recharge_info)
                {
                    if (act.p_state == 1)
                    {
                        state = 1;
                        break;
                    }
                }
            }
            ManagerTemplate<RedPointManager>.instance.updateRedPoint("SINGLE_RECHARGE_GOLD", state);
        }
    }


    #region 红点显示
    private void RegisterRedPointNode()
    {
        // Each key is "NEW_ACTIVITY" plus the enum's integer (ContinueRecharge, value 5, becomes
        // "NEW_ACTIVITY5"), and all eight share one FunctionUnit parent.
        ManagerTemplate<RedPointManager>.instance.registerRedPoint("NEW_ACTIVITY" + (int)ActivityType.GrowUp, null, "FunctionUnit" + (int)ProtocalEnums.MGRType_SMALL_ACTIVITY);
        ManagerTemplate<RedPointManager>.instance.registerRedPoint("NEW_ACTIVITY" + (int)ActivityType.FirstRecharge, null, "FunctionUnit" + (int)ProtocalEnums.MGRType_SMALL_ACTIVITY);
        ManagerTemplate<RedPointManager>.instance.registerRedPoint("NEW_ACTIVITY" + (int)ActivityType.Invent, null, "FunctionUnit" + (int)ProtocalEnums.MGRType_SMALL_ACTIVITY);
        ManagerTemplate<RedPointManager>.instance.registerRedPoint("NEW_ACTIVITY" + (int)ActivityType.Wing, null, "FunctionUnit" + (int)ProtocalEnums.MGRType_SMALL_ACTIVITY);
        ManagerTemplate<RedPointManager>.instance.registerRedPoint("NEW_ACTIVITY" + (int)ActivityType.Recharge, null, "FunctionUnit" + (int)ProtocalEnums.MGRType_SMALL_ACTIVITY);
        ManagerTemplate<RedPointManager>.instance.registerRedPoint("NEW_ACTIVITY" + (int)ActivityType.ContinueRecharge, null, "FunctionUnit" + (int)ProtocalEnums.MGRType_SMALL_ACTIVITY);
        ManagerTemplate<RedPointManager>.instance.registerRedPoint("NEW_ACTIVITY" + (int)ActivityType.AccumulativeRechargeAct, null, "FunctionUnit" + (int)ProtocalEnums.MGRType_SMALL_ACTIVITY);
        ManagerTemplate<RedPointManager>.instance.registerRedPoint("NEW_ACTIVITY" + (int)ActivityType.AccumulativeConsumeAct, null, "FunctionUnit" + (int)ProtocalEnums.MGRType_SMALL_ACTIVITY);
        // 文字提示
        int[] size = new int[] { (int)ActivityType.AccumulativeRechargeAct, (int)ActivityType.AccumulativeConsumeAct, (int)ActivityType.ContinueRecharge};
        // getNode looks up nodes registered just above, so this loop must stay after the
        // registrations; these three nodes get the once state.
        foreach (int type in size)
        {
            RedPointNode node = ManagerTemplate<RedPointManager>.instance.rootNode.getNode("NEW_ACTIVITY" + type);
            node.setOnceState();
        }
    }


    bool isFirst = true;

    /// <summary>
    /// 连续充值
    /// </summary>
    /// <param name="args"></param>
    private void _ContinueRechargeResp(params object[] args)
    {
        // A continue-recharge response refreshes only its own entry in the activity panel.
        continueRechargeResp = args[1] as GetContinueRechargeResp;
        List<ActivityType> after = new List<ActivityType>();
        {
            after.Add(ActivityType.ContinueRecharge);
        }
        UpdateView(after);
    }
    void OnPeopleBuyInfoResp(params object[] args)
    {
        peopleBuyInfoResp = args[1] as PeopleBuyInfoResp;
    }


    void OnAccumulationActivityResp(params object[] args)
    {
        // The response is filed under its own type; type 3 refreshes the consumption entry and
        // every other type refreshes the recharge entry, after which both JJ red points are
        // recomputed.
        AccumulationActivityResp temp = args[1] as AccumulationActivityResp;
        accumulativeActRespDic[temp.type] = temp;
        List<ActivityType> recharge = new List<ActivityType>();
        if (temp.type == 3)
        {
            recharge.Add(ActivityType.AccumulativeConsumeAct);
        }
        else
        {
            recharge.Add(ActivityType.AccumulativeRechargeAct);
        }
        UpdateView(recharge);
        UpdateShineForJJ();
    }

    /// <summary>
    /// Refreshes the festival sub-view inside the open-service panel if it is open, then lights
    /// OS_FESTIVAL_ACT when either the recharge (key 2) or consumption (key 3) data has a claimable
    /// reward.
    /// </summary>
    public void UpdateShineForNewFestival()    //更新新的节日活动红点
    {
        OpenServiceComPanel monthcard = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/ExcitingAct/OpenServiceComPanel") as OpenServiceComPanel;
        if (monthcard)
        {
            FestivalViewPanel fvp = monthcard.GetComponentInChildren<FestivalViewPanel>();
            if (fvp)
            {
                fvp.UpdateShine();
            }
        }

        if (isHaveNewRechargeRed() || isHaveNewCostRed())
        {
            ManagerTemplate<RedPointManager>.instance.updateRedPoint("OS_FESTIVAL_ACT", 1);
        }
        else
        {
            ManagerTemplate<RedPointManager>.instance.updateRedPoint("OS_FESTIVAL_ACT", 0);
        }

    }

    /// <summary>
    /// Type 2 drives OS_JJ_RECHARGE and type 3 drives OS_JJ_COST; each is 1 if any reward has
    /// status 1 and 0 otherwise. A key with no response yet leaves its red point untouched.
    /// </summary>
    public void UpdateShineForJJ()              //更新见面豪礼 累计消费和累计充值返利
    {
        if (accumulativeActRespDic.ContainsKey(2))
        {
            AccumulationActivityResp info = accumulativeActRespDic[2];
            int state = 0;
            for (int i = 0; i < info.rewards.Length; i++)
            {
                if (info.rewards[i].status == 1)
                {
                    state++;
                    break;
                }
            }
            if (state > 0)
            {
                ManagerTemplate<RedPointManager>.instance.updateRedPoint("OS_JJ_RECHARGE", 1);
            }
            else
            {
                ManagerTemplate<RedPointManager>.instance.updateRedPoint("OS_JJ_RECHARGE", 0);
            }
        }
        if (accumulativeActRespDic.ContainsKey(3))
        {
            AccumulationActivityResp info = accumulativeActRespDic[3];
            int state = 0;
            for (int i = 0; i < info.rewards.Length; i++)
            {
                if (info.rewards[i].status == 1)
                {
                    state++;
                    break;
                }
            }
            if (state > 0)
            {
                ManagerTemplate<RedPointManager>.instance.updateRedPoint("OS_JJ_COST", 1);
            }
            else
            {
                ManagerTemplate<RedPointManager>.instance.updateRedPoint("OS_JJ_COST", 0);
            }
        }
    }
    /// <summary>
    /// True only when the type 2 entry exists and at least one of its rewards has status 1; the
    /// counter stops at the first hit.
    /// </summary>
    public bool isHaveNewRechargeRed()
    {
        bool ret = false;
        if (nCumulativeRechargeConsumeInfoResp.ContainsKey(2))
        {
            CumulativeRechargeConsumeInfo recharge = nCumulativeRechargeConsumeInfoResp[2];
            int longth = 0;
            for (int i = 0; i < recharge.rewards.Length; i++)
            {
                if (recharge.rewards[i].status == 1)
                {
                    longth++;
                    break;
                }
            }
            if (longth > 0)
            {
                ret = true;
            }
        }
        return ret;
    }
    /// <summary>
    /// Same rule as isHaveNewRechargeRed, applied to the type 3 entry.
    /// </summary>
    public bool isHaveNewCostRed()
    {
        bool ret = false;
        if (nCumulativeRechargeConsumeInfoResp.ContainsKey(3))
        {
            CumulativeRechargeConsumeInfo cost = nCumulativeRechargeConsumeInfoResp[3];
            int longth2 = 0;

            for (int i = 0; i < cost.rewards.Length; i++)
            {
                if (cost.rewards[i].status == 1)
                {
                    longth2++;
                    break;
                }
            }
            if (longth2 > 0)
            {
                ret = true;
            }
        }
        return ret;
    }

    private void UpdateGiftList(params object[] args)
    {
        UpdateAll();
    }


    /// <summary>
    /// Starts at -1 so the first player-info update always triggers a refresh; afterwards only a
    /// level change does.
    /// </summary>
    Int32 lastLevel = -1;
    private void UpdatePlayerInfo(params object[] args)
    {
        // Refresh only on level change, since player-info events can arrive often.
        if (lastLevel != PlayerManager.me.lv)
        {
            UpdateAll();
            lastLevel = PlayerManager.me.lv;
        }
        SendMessageIntoTheGame(); 
    }
    private void FirstEnterMap(params object[] args)
    {
        UpdateAll();
    }
    /// <summary>
    /// 超值聚惠：累计消费
    /// </summary>
    /// <param name="args"></param>
    private void NewCumulativeConsume(params object[] args)
    {
        // Only entries with fm_id 68 are kept, each overwriting the one stored for its type; the
        // static view refresh and festival red point then run whether or not any entry matched.
        CumulativeRechargeConsumeInfoResp resp = args[1] as CumulativeRechargeConsumeInfoResp;
        for (int i = 0; i < resp.cumulative_recharge_consume_info.Length; i++)
        {
            if (resp.cumulative_recharge_consume_info[i].fm_id == 68)
            {
                nCumulativeRechargeConsumeInfoResp[resp.cumulative_recharge_consume_info[i].type] = resp.cumulative_recharge_consume_info[i];
            }
        }
        NewAccumulativeActivityView.UpdateMySelf();
        UpdateShineForNewFestival();
    }

    /// <summary>
    /// 超值聚惠：充值返利
    /// </summary>
    /// <param name="args"></param>
    private void NewRechargeInfo(params object[] args)
    {
        //接收服务器发送的信息
        ContinueRechargeInfoResp resp = args[1] as ContinueRechargeInfoResp;
        // Stops at the first fm_id 68 entry; if none is present the previous cached value stays.
        for (int i = 0; i < resp.continue_recharge_info.Length; i++)
        {
            if (resp.continue_recharge_info[i].fm_id == 68)
            {
                nContiueReInfoResp = resp.continue_recharge_info[i];
                return;
            }
        }
    }

    /// <summary>
    /// 月卡年卡信息
    /// </summary>
    /// <param name="args"></param>
    private void CardInfoResp(params object[] args)
    {
        // Caches the card info, refreshes the invest panel through its static instance if one
        // exists, notifies recharge listeners, then updates the card red point.
        CIR = args[1] as GetCardInfoResp;
        if (NewInvestPanel.nMyNewInvestPanel != null)
        {
            NewInvestPanel.nMyNewInvestPanel.UpdatePanel();
        }
        Facade.Instance.SendNotification("recharge_update_panel");
        CardShine();
    }





    /// <summary>
    /// YEAR_MONTH_CARD is 1 when card id 1 or id 2 has reward_state 1, otherwise 0.
    /// </summary>
    public void CardShine()//用于显示红点
    {
        int listshine = 0;
        if (GetCardShine(1) || GetCardShine(2))
        {
            listshine = 1;
        }
        ManagerTemplate<RedPointManager>.instance.updateRedPoint("YEAR_MONTH_CARD", listshine);
    }
    /// <summary>
    /// Requires CIR to be set, which happens only in CardInfoResp; returns true for the first card
    /// with this id whose reward_state is 1.
    /// </summary>
    public bool GetCardShine(int index)
    {
        for (int i = 0; i < CIR.card_infos.Length; i++)
        {
            if (CIR.card_infos[i].id == index && CIR.card_infos[i].reward_state == 1)
            {
                return true;
            }
        }
        return false;
    }





    private void AccmulationRechargeResp(params object[] args)
    {
        ARR = args[1] as GetAccumulationRechargeResp;
        List<ActivityType> ARRTypeList = new List<ActivityType>();
        ARRTypeList.Add(ActivityType.AccumulativeRechargeAct);
        UpdateView(ARRTypeList);
    }

    /// <summary>
    /// 返回活动信息
    /// </summary>
    /// <param name="args"></param>
    private void ActivitysInfoResp(params object[] args)
    {

        // Merges by id: activities present in the response overwrite their entries, and ones
        // absent keep their earlier data.
        GetActivitysInfoResp resp = args[1] as GetActivitysInfoResp;
        int length = resp.infos.Length;
        for (int i = 0; i < length; i++)
        {
            ActivityInfo info = resp.infos[i];
            activityInfoDict[info.id] = info;
        }
        UpdateAll();
    }

    /// <summary>
    /// 数据更新
    /// </summary>
    private void UpdateAll()
    {
        // Debounce: while a refresh is pending, further calls are dropped, so a burst of events
        // within one second produces a single UpdateView.
        if(delayRun != null)
        {
            return;
        }
        // After 1.0 (presumably seconds) the callback refreshes all eight activity types, removes
        // its own tick object and clears delayRun, which allows the next call to schedule again.
        delayRun = new DelayRun(1.0f,(e)=>
        {
            List<ActivityType> after = new List<ActivityType>();
            after.Add(ActivityType.GrowUp); // 成长计划
            after.Add(ActivityType.FirstRecharge);// // 首充
            after.Add(ActivityType.Invent); // 投资
            after.Add(ActivityType.Wing);// // 超值翅膀
            after.Add(ActivityType.Recharge); // 超值神装
            after.Add(ActivityType.ContinueRecharge);// // 连续充值奖励
            after.Add(ActivityType.AccumulativeRechargeAct); // 累计充值活动
            after.Add(ActivityType.AccumulativeConsumeAct); // 累计消费活动
            UpdateView(after);
            ZALMERIOBaseEngine.RemoveTickObject(e);
            delayRun = null;
        },false);
        ZALMERIOBaseEngine.AddTickObject(delayRun);
    }

    /// <summary>
    /// 消息更新
    /// </summary>
    public void UpdateView(List<ActivityType> list)
    {
        // Each tuple is (type, toggle active, notice shown); the whole list goes out as the
        // notification body.
        List<Tuple<ActivityType,bool,bool>> _list = GetActivityList(list);
        Facade.Instance.SendNotification("ACTIVITY_UPDATE_NEW_ACTIVITY_PANEL", _list);
    }

    /// <summary>
    /// 获取排序后的类型
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    public List<Tuple<ActivityType, bool, bool>> GetActivityList(List<ActivityType> list)
    {
        // Output order follows the input list; despite the summary, no sorting happens here.
        List<Tuple<ActivityType, bool, bool>> updateList = new List<Tuple<ActivityType, bool, bool>>();
        list.ForEach(e =>
        {
            updateList.Add(Tuple<ActivityType, bool, bool>.Create(e, GetToogleActiveState(e), GetToggleNoticeState(e)));
        }
        );
        return updateList;
    }

    /// <summary>
    /// 获取红点状态
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    private bool GetToggleNoticeState(ActivityType e)
    {
        // GrowUp, FirstRecharge, Invent and the two accumulative types have notice checks; every
        // other type reports no notice.
        switch (e)
        {
            case ActivityType.GrowUp:
                return GrowUpNotice();
            case ActivityType.FirstRecharge:
                // Queries GiftManager for gift id 10001 and shows a notice only in its CAN_GET
                // state.
                return ManagerTemplate<GiftManager>.instance.GetGiftState(10001) == GiftManager.GiftState.CAN_GET;
            case ActivityType.Invent:
                return InvestState();
            case ActivityType.AccumulativeRechargeAct:
                return AccumulativeActNotice(2);
            case ActivityType.AccumulativeConsumeAct:
                return AccumulativeActNotice(3);
            default:
                return false;
        }
    }

    /// <summary>
    /// 获取按钮点亮状态
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    private bool GetToogleActiveState(ActivityType e)
    {
        // Types without a case are always enabled; ContinueRecharge and the accumulative types are
        // enabled only after a response with nonzero status, so they stay off until data arrives.
        AccumulationActivityResp temp = null;
        switch (e)
        {
            case ActivityType.ContinueRecharge:
                return ContinueRechargeActiveState();
            case ActivityType.AccumulativeRechargeAct:
                if (accumulativeActRespDic.ContainsKey(2))
                {
                    temp = accumulativeActRespDic[2];
                    return temp.status != 0;
                }
                return false;
            case ActivityType.AccumulativeConsumeAct:
                if (accumulativeActRespDic.ContainsKey(3))
                {
                    temp = accumulativeActRespDic[3];
                    return temp.status != 0;
                }
                return false;
            default:
                return true;
        }
    }

    private bool ContinueRechargeActiveState()
    {
        if(continueRechargeResp==null)
        {
            return false;
        }
        return continueRechargeResp.status !=0;
    }

    /// <summary>
    /// Narrower than ContinueRechargeActiveState: true only for status 1.
    /// </summary>
    private bool ContinueRechargeState()
    {
        if (continueRechargeResp == null)
        {
            return false;
        }
        return continueRechargeResp.status ==1;
    }

    /// <summary>
    /// True when the cached response for this type has any reward with status 1; false if no
    /// response of that type has arrived.
    /// </summary>
    private bool AccumulativeActNotice(int type)
    {
        if (!accumulativeActRespDic.ContainsKey(type))
        {
            return false;
        }
        AccumulationActivityResp temp = accumulativeActRespDic[type];
        if (temp != null)
        {
            for (int i = 0; i < temp.rewards.Length; i++)
            {
                NewActivityReward rewards = temp.rewards[i];
                if (rewards.status == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// True when any grow-gift entry has state 1; false before the grow-gift response is set.
    /// </summary>
    private bool GrowUpNotice()
    {
        if (growGiftInfoResp != null)
        {
            foreach (GrowGiftState state in growGiftInfoResp.state)
            {
                if (state.state == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Walks the ID_LEVEL condition rows in order and stops at the first whose reward is not fully
    /// claimed and passes CanAward's level rules; a notice is due if such a row exists.
    /// </summary>
    private bool LevelNotice()
    {
        ActivityInfo info = GetActivityInfo(1);
        ActivityReward reward = null;
        AcitivityConditionData data = ManagerTemplate<NewActivityManager>.instance.OpenServerListReward.Find(e =>
        {
            reward = ManagerTemplate<NewActivityManager>.instance.GetActivityReward(info, e.id);
            if (HasAward(reward))
            {
                return false;
            }
            return CanAward(e, reward, true);
        }
       );
        if (data == null)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 投资通知
    /// </summary>
    /// <returns></returns>
    protected bool InvestState()
    {
        // Uses the first reward of the ID_YUEKA activity. Example: max_reward_times 1 and
        // get_reward_times 0 gives true; after one claim (1, 1) it gives false; max 0 means not
        // bought and also gives false.
        ActivityInfo info = ManagerTemplate<NewActivityManager>.instance.GetActivityInfo(ID_YUEKA);
        if (info == null)
        {
            return false;
        }

        ActivityReward reward = info.rewards[0];
        if (reward.max_reward_times == 0)
        {
            return false;//0次的时候未购买
        }
        if (reward.get_reward_times == 0 && reward.get_reward_times < reward.max_reward_times)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 充值通知
    /// </summary>
    /// <returns></returns>
    protected bool RechargeSumState()
    {
        // Same search as LevelNotice over the ID_RECHARGE rows, but CanAward's non-level rules
        // apply, so only max_reward_times and claim counts matter.
        ActivityInfo info = ManagerTemplate<NewActivityManager>.instance.GetActivityInfo(ID_RECHARGE);
        ActivityReward reward;
        AcitivityConditionData data = ManagerTemplate<NewActivityManager>.instance.RechargeSumListReward.Find(e =>
        {
            reward = ManagerTemplate<NewActivityManager>.instance.GetActivityReward(info, e.id);
            if (HasAward(reward))
            {
                return false;
            }
            return CanAward(e, reward, false);
        }
        );
        if (data == null)
        {
            return false;
        }
        return true;
    }



    public OpenServerActivityConfigTbl getopenServerTbl
    {
        get
        {
            return openServiceTbl;
        }
    }


    /// <summary>
    /// 获取活动数据
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public ActivityInfo GetActivityInfo(int ID)
    {
        // A missing id is reported through the error log and returns null, so callers must
        // null-check.
        if (!activityInfoDict.ContainsKey(ID))
        {
            ErrorLogManager.instance.SendErrorLog("Activity Info Not Found!! GetActivityInfo ID : " + ID);
            return null;
        }
        return activityInfoDict[ID];
    }


    private AcitivityConditionData GetData(int ID)
    {
        return activityCondtionTbl.data.Find(e => e.id == ID);
    }
    public OpenServerActivityConfig GetOpenServiceInfo(int id)
    {
        return openServiceTbl.data.Find(e => e.id == id);
    }

    public OpenServerActivityRewardConfig GetOpenServiceRewardInfo(int id)
    {
        return openServiceRewardTbl.data.Find(e => e.id == id);
    }

    public List<AcitivityConditionData> OpenServerListReward
    {
        get
        {
            return openServerListReward;
        }
    }

    public List<OnlineAwardCfg> OnlineAwardsList
    {
        get
        {
            return onlineActivityRewardTbl.data;
        }
    }

    public List<AcitivityConditionData> RechargeSumListReward
    {
        get
        {
            return rechargeSumListReward;
        }
    }

    public ClashChallengeReward ClashChallengeReward(int rank)
    {
        // Picks the first row whose min..max range contains the rank, both ends inclusive; for
        // example, rows 1–1 and 2–10 give rank 5 the second row. Null if no range covers it.
        return clashChallengeRewardTbl.data.Find(e => e.max >= rank && e.min <= rank);
    }

    /// <summary>
    /// Returns the reward with this id. When none matches, the loop finishes with the last reward
    /// still assigned, so the result is the last element; it is null only when rewards is empty.
    /// </summary>
    public ActivityReward GetActivityReward(ActivityInfo activityInfo, int rewardID)
    {
        ActivityReward reward = null;
        int count = activityInfo.rewards.Length;
        for (int i = 0; i < count; i++)
        {
            reward = activityInfo.rewards[i];
            if (reward.id == rewardID)
            {
                break;
            }
        }
        return reward;
    }

    /// <summary>
    /// Returns the first reward, or null when rewards is null or empty.
    /// </summary>
    public ActivityReward GetActivityReward(ActivityInfo activityInfo)
    {
        if (activityInfo.rewards == null)
        {
            return null;
        }
        int count = activityInfo.rewards.Length;
        if (count == 0) { return null; }
        return activityInfo.rewards[0];
    }

    /// <summary>
    /// 是否能领取
    /// </summary>
    /// <param name="e"></param>
    /// <param name="reward"></param>
    /// <returns></returns>
    public bool CanAward(AcitivityConditionData e, ActivityReward reward, bool isLevel)
    {
        // The name is inverted: hasAward is true when the reward is NOT yet fully claimed.
        bool hasAward = !HasAward(reward);
        bool canAward;
        if (isLevel)
        {
            // Level rewards also need surplus_num nonzero and the player's level at least the
            // first condition's value; for example, a condition value of 30 fails at level 29 and
            // passes at 30.
            bool alread = reward.surplus_num != 0;
            bool level = PlayerManager.me.lv >= e.conditions[0].value;
            canAward = alread && hasAward && level;
        }
        else
        {
            canAward = hasAward && reward.max_reward_times != 0;
        }

        return canAward;
    }

    /// <summary>
    /// 是否已经领过
    /// </summary>
    /// <param name="reward"></param>
    /// <returns></returns>
    public bool HasAward(ActivityReward reward)
    {
        // A max of 0 counts as never claimed; otherwise claimed once get_reward_times reaches the
        // max, so max 3 with 3 claims is true and with 2 claims is false.
        if (reward.max_reward_times == 0)
        {
            return false;
        }
        return reward.get_reward_times >= reward.max_reward_times;
    }

    /// <summary>
    /// 是否拥有月卡
    /// </summary>
    /// <returns></returns>
    public bool HasCard(int type)
    {
        // Accepts any nonzero valid_time, whereas HasYueCard and HasNianCard require it to be
        // positive.
        CardInfo info = ManagerTemplate<VipManager>.instance.GetVipCardInfo(type);
        if (info.card_state == 1 && info.valid_time != 0)
        {
            return true;
        }
        return false;
    }

    public bool HasYueCard()
    {
        CardInfo info = ManagerTemplate<VipManager>.instance.GetVipCardInfo(1);
        if (info.card_state == 1 && info.valid_time > 0)
        {
            return true;
        }
        return false;
    }
    public bool HasNianCard()
    {
        CardInfo info = ManagerTemplate<VipManager>.instance.GetVipCardInfo(2);
        if (info.card_state == 1 && info.valid_time > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取用户月卡年卡的时候应该是 1  2   0
    /// </summary>
    /// <returns></returns>
    public int GetNianOrYueCardType()
    {
        // The year card (type 2) is checked first, so a player holding both cards gets 2.
        if (HasNianCard())
        {
            return 2;
        }
        else if (HasYueCard())
        {
            return 1;
        }
        return 0;
    }

    public void _OpenServiceResp(params object[] args)
    {
        openserviceResp = args[1] as GetOpenActivityResp;
    }

    /// <summary>
    /// 0 for all  1 for level 2 for yueka 3 for chongzhi
    /// 4 for weapon 5 for monut  6 for openserver
    /// </summary>
    /// <param name="type"></param>
    public void GetOpenInfo(short type)
    {
        // The reply is only cached by _OpenServiceResp.
        GetOpenActivityReq req = new GetOpenActivityReq();
        req.id = type;
        ProtocolManager.instance.SendMessage((int)ProtocolId.GET_OPEN_ACTIVITY_REQ, req);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="id">合成ID</param>
    /// <returns></returns>
    public Config.Activitycomposecfg GetExchangeCfg(int id)
    {
        // Returns the first exchange row with this id, or null if the table is not loaded or has
        // no such row.
        if (activityExchangeTbl != null)
        {
            foreach (Activitycomposecfg act in activityExchangeTbl.data)
            {
                if (act.id == id)
                {
                    return act;
                }
            }
        }
        return null;
    }


    /// <summary>
    /// Used by both getTimeActivityResp overloads and setTimeActivityShine to map a time activity
    /// id to its config row; null when not found.
    /// </summary>
    public CfgActivityActivityData GetTimeActConfigByID(int id)
    {
        if (nTimeActConfigTbl != null)
        {
            foreach (CfgActivityActivityData act in nTimeActConfigTbl.data)
            {
                if (act.id == id)
                {
                    return act;
                }
            }
        }
        return null;
    }

    public TimeActivityRewardData GetTimeActRewardConfigByID(int id)
    {
        if (nTimeActRewardConfigTbl != null)
        {
            foreach (TimeActivityRewardData rew in nTimeActRewardConfigTbl.data)
            {
                if (rew.id == id)
                {
                    return rew;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 请求领取全服活动奖励
    /// </summary>
    /// <param name="act_id"></param>
    /// <param name="reward_id"></param>
    public void GetGuildBossActRewardReq(int act_id,int reward_id)
    {
        // Sends a claim for one reward of one time activity; any updated state comes back through
        // the time-activity responses.
        TimeActivityAwardReq req = new TimeActivityAwardReq();
        req.id = act_id;
        req.reward_id = reward_id;
        ProtocolManager.instance.SendMessage((int)ProtocolId.TIME_ACTIVITY_AWARD_REQ, req);
    }

    /// <summary>
    /// 活动：限时采购 - 购买
    /// </summary>
    /// <param name="id"></param>
    public void peopleBuyReq(int id)
    {
        PeopleBuyReq req = new PeopleBuyReq();
        req.id = id;
        ProtocolManager.instance.SendMessage((int)ProtocolId.PEOPLE_BUY_REQ, req);
    }
    /// <summary>
    /// 活动：限时采购 - 积分兑换
    /// </summary>
    public void peopleExchange()
    {
        PeopleExchangeReq req = new PeopleExchangeReq();
        ProtocolManager.instance.SendMessage((int)ProtocolId.PEOPLE_EXCHANGE_REQ, req);
    }

    public void GetRankInfoReq(int act_id)
    {
        GetRankInfoReq req = new GetRankInfoReq();
        req.id = act_id;
        ProtocolManager.instance.SendMessage((int)ProtocolId.GET_RANK_INFO_REQ, req);
    }

    public void setTimeActivityShine()
    {
        // Nothing to compute until the first time-activity response has arrived.
        if (_Fxresp == null) return;
        int redcount = 0;
        int _actID = 0;
        if (_Fxresp != null)
        {
            _actID = _Fxresp.time_act_info.id;
            // Only whether some reward is claimable matters; the loop stops at the first
            // CanReceive reward, so redcount is 0 or 1.
            foreach (TimeActivityReward v in _Fxresp.time_act_info.rewards)
            {
                //策划要求 任务项的奖励达到全部完成就不加计算了
                if (v.status == (int)TimeActivityReward.RewardStatus.CanReceive)
                {
                    redcount += 1; break;
                }
            }
        }
        string key = null;
        {
            CfgActivityActivityData cfg = ManagerTemplate<NewActivityManager>.instance.GetTimeActConfigByID(_actID);
            if (cfg != null)
            {
                // Only subTypes 9–14 and 17 map to red-point keys; any other subType, or an id
                // without a config row, leaves every key unchanged.
                switch (cfg.subType)
                {
                    case 9:
                        key = "OS_GODARMOR_RANK";
                        break;
                    case 10:
                        key = "OS_GODARMOR_TIMES";
                        break;
                    case 11:
                        key = "OS_GODWEAPON_RANK";
                        break;
                    case 12:
                        key = "OS_GODWEAPON_TIMES";
                        break;
                    case 13:
                        key = "OS_MOUNT_SOUL_RANK";
                        break;
                    case 14:
                        key = "OS_MOUNT_SOUL_TIMES";
                        break;
                    case 17:
                        key = "OS_STONE_UP_LEVEL";
                        break;
                }

            }
            if (key != null)
            {
                ManagerTemplate<RedPointManager>.instance.updateRedPoint(key, redcount);
            }
        }

    }




    public void SetShineForGuildAct()
    {
        // Each source contributes at most 1, so OS_GUILD_ACT is set to 0, 1 or 2: guild boss
        // rewards plus teamwork entries that are claimable.
        int state_Percentage = 0;
        int state_using = 0;
        int state = 0;
        if (nGuildBossActResp != null)
        {

            foreach (TimeActivityReward v in nGuildBossActResp.time_act_info.rewards)
            {
                //策划要求 任务项的奖励达到全部完成就不加计算了
                if (v.status == (int)TimeActivityReward.RewardStatus.CanReceive)
                {
                    state_Percentage += 1; break;
                }
            }
        }
        if (nTeamworkActResp != null)
        {
            foreach (ActInfo v1 in nTeamworkActResp.act_info)
            {
                //策划要求 任务项的奖励达到全部完成就不加计算了
                if (v1.p_state == (int)TimeActivityReward.RewardStatus.CanReceive)
                {
                    state_using += 1; break;
                }
            }
        }
        state = state_Percentage + state_using;
        ManagerTemplate<RedPointManager>.instance.updateRedPoint("OS_GUILD_ACT", state);

        //策划要求有推送： 只要这两个界面打开了 就通知新包的界面的各个子界面刷新
        if (AllTimeActivityUIViewBaseDictionary.ContainsKey((int)DataStructs.PlayerGoldActivityID.OpenServerExActivity))
        {
            UIViewBase uIViewBase = AllTimeActivityUIViewBaseDictionary[(int)DataStructs.PlayerGoldActivityID.OpenServerExActivity];
            if (uIViewBase != null)
            {
                if (uIViewBase.gameObject.activeInHierarchy)
                {
                    uIViewBase.BaseUpdateData(null);//更新活动数据
                }
            }
        }
    }

    /// <summary>
    /// Linear search by id over the merge experience table; null when the table is absent or no row
    /// matches.
    /// </summary>
    public CfgMergeExp GetMergeCfg(int id)
    {
        if (nMergExpTbl != null)
        {
            for (int i = 0; i < nMergExpTbl.data.Count; i++)
            {
                if (nMergExpTbl.data[i].id == id)
                {
                    return nMergExpTbl.data[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first rate row whose inclusive min..max contains the level; for example, a level
    /// 50 falls in a 40–60 row. Null if none covers it.
    /// </summary>
    public CfgMergeExpRate GetMergeRateCfg(int lv)
    {
        if (nMergRateTbl != null)
        {
            for (int i = 0; i < nMergRateTbl.data.Count; i++)
            {
                if (nMergRateTbl.data[i].min <= lv && nMergRateTbl.data[i].max >= lv)
                {
                    return nMergRateTbl.data[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 更新成长计划红点
    /// </summary>
    public void UpdateShineFor_CZJH()   // 更新成长计划的信息
    {
        if (growGiftInfoResp != null)
        {
            int state = 0;
            // The state passed to DD_GROWP_PANLE is 1 if any grow-gift entry has state 1, else 0;
            // nothing is updated before the grow-gift response exists.
            for (int i = 0; i < growGiftInfoResp.state.Length; i++)
            {
                if (growGiftInfoResp.state[i].state == 1)
                {
                    state++;
                    break;
                }
            }
            ManagerTemplate<RedPointManager>.instance.updateRedPoint("DD_GROWP_PANLE", state);
        }
    }

    /// <summary>
    /// 更新资源找回红点信息
    /// </summary>
    public void UpdateShineFor_RES_FIND()   // 更新资源找回红点信息
    {
        if (findBackInfoResp != null)
        {
            int state = 0;
            for (int i = 0; i < findBackInfoResp.id_reward.Length; i++)
            {
                // Experience entries are excluded here; any other find-back entry with times above
                // zero lights DD_RES_FIND.
                if (findBackInfoResp.id_reward[i].id != (int)DataStructs.MGRType.EXP_PILL && findBackInfoResp.id_reward[i].times > 0)
                {
                    state++;
                    break;
                }
            }

            ManagerTemplate<RedPointManager>.instance.updateRedPoint("DD_RES_FIND", state);
        }


    }

    public void UpdateShineFor_EXP_FIND()   // 更新经验找回红点信息
    {
        if (findBackInfoResp != null)
        {
            int state = 0;
            for (int i = 0; i < findBackInfoResp.id_reward.Length; i++)
            {
                // Only the experience entry counts, and only once its times reach a full hour.
                if (findBackInfoResp.id_reward[i].id == (int)DataStructs.MGRType.EXP_PILL && findBackInfoResp.id_reward[i].times > 0 && IsUpToOneHour(findBackInfoResp.id_reward[i].times))
                {
                    state++;
                    break;
                }
            }
            ManagerTemplate<RedPointManager>.instance.updateRedPoint("DD_EXP_FIND", state);
        }
    }

    /// <summary>
    /// True exactly when time is at least 3600. Example: 86400 gives 24 hours, so day is 1 and the
    /// remainder 0, which is true through day; 3599 gives 0 hours and 0 days, which is false.
    /// </summary>
    public bool IsUpToOneHour(Int32 time)
    {
        bool isUpToOneHour = false;
        Int32 tempTime = time / 3600;//（小时数）
        Int32 day = tempTime / 24;
        tempTime %= 24;
        if (tempTime >= 1 || day >= 1)
        {
            isUpToOneHour = true;
        }
        return isUpToOneHour;
    }

    void updateBreakEggTimes(params object[] args)
    {
        BreakEggTimesResp resp = args[1] as BreakEggTimesResp;
        breakEggUsedTimes = resp.times;

        // The red-point value is the remaining daily count; for example, a limit of 3 with 1 use
        // gives 2.
        ManagerTemplate<RedPointManager>.instance.updateRedPoint("OS_BREAK_EGG", (maxTimes - breakEggUsedTimes));
    }

    /// <summary>
    /// 砸蛋的配置表信息
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public CfgBreakEgg GetBreakEggCfg(Int32 index)
    {
        // Returns the first break-egg row with this index, or null; OnInit relies on row 1
        // existing.
        return nBreakEggTbl.data.Find(cfgBe => cfgBe.id == index);
    }

    #endregion

}
