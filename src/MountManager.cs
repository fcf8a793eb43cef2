/*
 * Keeps the client-side state for mounts, mount training (souls), mount skills and several reward
 * activities, and turns server replies into red-dot badges and coloured property text. OnInit
 * loads the config tables and registers protocol handlers. A GET_HERO_INFO event then sends the
 * requests for mount info and the soul list. Each handler stores its reply in a field, recomputes
 * the matching badge through RedPointManager, and notifies the UI through a PureMVC notification
 * or an EventManager event. The property-comparison methods combine the stored MountGetResp with a
 * Mountcfg to fill PropertyUnit rows. OnDispose removes the same listeners OnInit added.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using PureMVC.Interfaces;
using PrireLin.Managers;
using NetProtocol;
using Config;

public class MountManager : ManagerTemplate<MountManager>
{
    /// <summary>
    /// Mount config table loaded in OnInit. GetMountCfg, GetLastMountCfgByNextID and
    /// GetMountNameByLevel read it without a null check, so they rely on the load having succeeded.
    /// </summary>
    public Config.MountcfgTbl _mountTpl = null;
    /// <summary>
    /// Mount training config table. GetMountSoulCfgListByCareer and the GetMountSoulCfg lookups
    /// iterate it without a null check.
    /// </summary>
    public Config.MountsoulcfgTbl _mountSoulTpl = null;

    /// <summary>
    /// Last successful MountGetResp, null until the first reply. OnGetPracticeInfo writes into it
    /// and CurMountcfg reads from it, so both need it to be set first.
    /// </summary>
    public MountGetResp MountInfo = null;
    /// <summary>
    /// Last successful practice reply. It is stored together with isUping = true, and nothing in
    /// this class sets isUping back to false.
    /// </summary>
    public MountPracticeResp MountUpinfo = null;
    /// <summary>
    /// Shared between the property loop in NewSetComparePropertyField and the level row written
    /// after that loop. It keeps its value from the previous call when the property list is empty.
    /// </summary>
    int lastPropertyIndex = 0;
    public bool isUping = false;
    public int MountUpTimes = 0;
    public int ShowMountSoulId = 0;
    
    /// <summary>
    /// GetMountEquipActiveAddCfg reads ChoiceMount.lv, so this must be assigned before that lookup
    /// is used.
    /// </summary>
    public Config.Mountcfg ChoiceMount = null;
    public Config.Mountcfg ShowMount = null;
    public byte MountEquipCell = 0;
    public Config.MountEquipExtraAttrsDataTbl nMountEquipActiveAddTbl = null;
    public DataMountSkillTbl nMountSkillTbl = null;
    /// <summary>
    /// Latest skill query reply. SetSkillRed does nothing while this is null.
    /// </summary>
    public QueryMountSkillResp nQMSR = null;
    public QueryMountEquipAttrsResp nMountEquipPower = null;
    public MountActivityCfgTbl nMountActTpl = null;
    /// <summary>
    /// Whether this is null or not tells OnGetMountActResp whether a reply has arrived before.
    /// </summary>
    public MountActivityInfoResp nMountActResp = null;

    public GemstoneActivityCfgTbl nStoneActTpl = null;
    public GemstoneActivityInfoResp nStoneActResp = null;
    public WingActInfoResp nWingActResp = null;

    public FeedbackControlCfgTbl nFeedBackActControlTpl = null;
    public FeedbackRewardCfgTbl nFeedBackActRewardTpl = null;

    #region tips for function
    /// <summary>
    /// These three flags are set by UpdateRed, UpdateRed_StoneAct and UpdateRed_WingAct. Each is
    /// true only when one of its activity entries is claimable, and is cleared at the start of
    /// every recompute.
    /// </summary>
    public bool MountShine_Feedback = false;
    public bool StoneShine_Feedback = false;
    public bool WingShine_Feedback = false;
    /// <summary>
    /// Training data per mount, keyed by mount_id. Full queries and single updates both upsert into
    /// it, so a mount keeps its last known entry until it is replaced.
    /// </summary>
    private Dictionary<int, MountSoul> mountSoulDict = new Dictionary<int, MountSoul>();
    private bool MountSoulFirstLoad = true;
    /// <summary>
    /// Lets CalConditionFulfill turn the main mount badge on from the item-condition check only
    /// once per manager lifetime.
    /// </summary>
    bool FirstLoadShine = true;
    #endregion

    public MountManager()
    {
    }

    /// <summary>
    /// A missing table is only logged and its field stays null; the skill table is loaded without a
    /// check. Every protocol handler registered here reads args[1] as its reply message, and some
    /// also read args[0] as a result code.
    /// </summary>
    protected override void OnInit()
    {
        nMountSkillTbl = DataManager.instance.GetData<DataMountSkillTbl>(ResConfig.TPL_MOUNT_SKILL);
        _mountTpl = DataManager.instance.GetData<Config.MountcfgTbl>(ResConfig.TPL_MOUNT);
        if (_mountTpl == null)
        {
            ErrorLogManager.instance.SendErrorLog("Error: mountInfoTpl Config File.");
        }
        nMountEquipActiveAddTbl = DataManager.instance.GetData<MountEquipExtraAttrsDataTbl>(ResConfig.TPL_MOUNT_EQUIP_ACTIVE_ADD);
        if (nMountEquipActiveAddTbl == null)
        {
            ErrorLogManager.instance.SendErrorLog("Error: MountEquipExtraAttrsDataTbl Config File.");
        }

        nMountActTpl = DataManager.instance.GetData<MountActivityCfgTbl>(ResConfig.TPL_MOUNT_ACT_TPL);
        if (nMountActTpl == null)
        {
            ErrorLogManager.instance.SendErrorLog("Error: MountActDataTbl Config File.");
        }
        nStoneActTpl = DataManager.instance.GetData<GemstoneActivityCfgTbl>(ResConfig.TPL_STONE_ACT_TPL);
        if (nStoneActTpl == null)
        {
            ErrorLogManager.instance.SendErrorLog("Error: nStoneActTpl Config File.");
        }

        nFeedBackActRewardTpl = DataManager.instance.GetData<FeedbackRewardCfgTbl>(ResConfig.TPL_FEED_BACK_ACT_REWARD_TPL);
        if (nFeedBackActRewardTpl == null)
        {
            ErrorLogManager.instance.SendErrorLog("Error: nFeedBackActRewardTpl Config File.");
        }
        nFeedBackActControlTpl = DataManager.instance.GetData<FeedbackControlCfgTbl>(ResConfig.TPL_FEED_BACK_ACT_CONTROL_TPL);
        if (nFeedBackActControlTpl == null)
        {
            ErrorLogManager.instance.SendErrorLog("Error: nFeedBackActControlTpl Config File.");
        }

        _mountSoulTpl = DataManager.instance.GetData<Config.MountsoulcfgTbl>(ResConfig.TPL_MOUNT_SOUL);
        if (_mountSoulTpl == null)
        {
            ErrorLogManager.instance.SendErrorLog("Error: MountsoulcfgTbl Config File.");
        }

        // A hero-info event is what starts the mount and training requests (see GetMountInfo).
        EventManager.instance.AddEventListener(EventManager.instance, "GET_HERO_INFO", GetMountInfo);
        ProtocolManager.instance.AddProtocolListener((ushort)MountProtocol.MountGetRespCode, OnGetMountInfo);
        ProtocolManager.instance.AddProtocolListener((ushort)MountProtocol.MountPracticeRespCode, OnGetPracticeInfo);
        ProtocolManager.instance.AddProtocolListener((ushort)MountProtocol.QueryMountSoulRespCode, OnGetMountSoulInfo);
        ProtocolManager.instance.AddProtocolListener((ushort)MountProtocol.MountSoulUpdateRespCode, OnUpdateMountSoulInfo);
        ProtocolManager.instance.AddProtocolListener((ushort)MountProtocol.QueryMountSkillRespCode, OnGetMount_SKILL);
        ProtocolManager.instance.AddProtocolListener((ushort)MountProtocol.QueryMountEquipAttrsRespCode, OnGetMountEquipPower);

        ProtocolManager.instance.AddProtocolListener((ushort)MountProtocol.MountActivityInfoRespCode, OnGetMountActResp);
        ProtocolManager.instance.AddProtocolListener((ushort)MountProtocol.GemstoneActivityInfoRespCode, OnGetStoneActResp);
        ProtocolManager.instance.AddProtocolListener((ushort)MountProtocol.WingActInfoRespCode, OnGetWingActResp);
    }

    #region 新功能:冲级 累充活动 神兵红点处理相关

    /// <summary>
    /// 更新神兵红点
    /// </summary>
    public void UpdateRed(bool muteUnfinished = false)
    {
        // Computes the mount activity badge from the entry states: state 1 is claimable and state
        // 2 is counted as finished. The badge is on when any entry is claimable, or when some
        // entry is unfinished and muteUnfinished is false.
        int nNum = 0;
        MountShine_Feedback = false;
        // With no reply yet the badge is cleared and the shine flag stays false.
        if (null == nMountActResp)
        {
            RedPointManager.instance.updateFuncUnitNode((int)FuncUnitType.eFUT_EAA_MountActivity, 0, true);
            return;
        }
        // The first state-1 entry wins. It lights the badge and the shine flag and returns, so
        // later entries are not counted.
        for (int i = 0; i < nMountActResp.activity_infos.Length;i++ )
        {
            MountActivityInfo nMAI = nMountActResp.activity_infos[i];
            if (nMAI.p_state == 1)
            {
                RedPointManager.instance.updateFuncUnitNode((int)FuncUnitType.eFUT_EAA_MountActivity, 1, true);
                MountShine_Feedback = true;
                return;
            }
            else if (nMAI.p_state == 2)
            {
                nNum++;
            }
        }
        // Example: three entries in states 2, 2, 0 give nNum 2, which is below 3, so the
        // unfinished branch runs. An empty list also lands here, because 0 >= 0, and clears the
        // badge.
        if (nNum >= nMountActResp.activity_infos.Length)
        {
            RedPointManager.instance.updateFuncUnitNode((int)FuncUnitType.eFUT_EAA_MountActivity, 0, true);
        }
        else if (nNum < nMountActResp.activity_infos.Length)
        {
            // Unfinished entries light the badge only on the first response; on later updates
            // muteUnfinished is true and the badge stays off.
            int nnum = 1;
            if (muteUnfinished)
                nnum = 0;
            else
                nnum = 1;
            RedPointManager.instance.updateFuncUnitNode((int)FuncUnitType.eFUT_EAA_MountActivity, nnum, true);
        }
    }
    /// <summary>
    /// 更新宝石活动红点
    /// </summary>
    public void UpdateRed_StoneAct()
    {
        // The gem activity badge has a simpler rule: any entry with progress above zero lights it.
        // No finished state is counted, and there is no mute option.
        StoneShine_Feedback = false;
        if (null == nStoneActResp)
        {
            RedPointManager.instance.updateFuncUnitNode((int)FuncUnitType.eFUT_EAA_ByActivity, 0, true);
            return;
        }
        for (int i = 0; i < nStoneActResp.activity_infos.Length; i++)
        {
            GemstoneActivityInfo nSAI = nStoneActResp.activity_infos[i];
            if (nSAI.progress > 0)
            {
                RedPointManager.instance.updateFuncUnitNode((int)FuncUnitType.eFUT_EAA_ByActivity, 1, true);
                StoneShine_Feedback = true;
                return;
            }
        }
        RedPointManager.instance.updateFuncUnitNode((int)FuncUnitType.eFUT_EAA_ByActivity, 0, true);
    }
    /// <summary>
    /// 更新仙翼阶位活动红点
    /// </summary>
    public void UpdateRed_WingAct(bool muteUnfinished = false)
    {
        // Same rule as UpdateRed, applied to the wing activity reply and the wing badge.
        int nNum = 0;
        WingShine_Feedback = false;
        if (null == nWingActResp)
        {
            RedPointManager.instance.updateFuncUnitNode((int)FuncUnitType.eFUT_EAA_WingActivity, 0, true);
            return;
        }
        for (int i = 0; i < nWingActResp.activity_infos.Length; i++)
        {
            WingActInfo nWAI = nWingActResp.activity_infos[i];
            if (nWAI.p_state == 1)
            {
                RedPointManager.instance.updateFuncUnitNode((int)FuncUnitType.eFUT_EAA_WingActivity, 1, true);
                WingShine_Feedback = true;
                return;
            }
            else if (nWAI.p_state == 2)
            {
                nNum++;
            }
        }
        if (nNum >= nWingActResp.activity_infos.Length)
        {
            RedPointManager.instance.updateFuncUnitNode((int)FuncUnitType.eFUT_EAA_WingActivity, 0, true);
        }
        else if (nNum < nWingActResp.activity_infos.Length)
        {
            int nnum = 1;
            if (muteUnfinished)
                nnum = 0;
            else
                nnum = 1;
            RedPointManager.instance.updateFuncUnitNode((int)FuncUnitType.eFUT_EAA_WingActivity, nnum, true);
        }
    }

    //坐骑虚空印记活动信息返回
    void OnGetMountActResp(params object[] args)
    {
        // The old reply is checked before it is overwritten. On the first reply this passes false,
        // so unfinished entries light the badge; on every later reply it passes true.
        bool hadResponse = !(null == nMountActResp);
        nMountActResp = args[1] as MountActivityInfoResp;
        UpdateRed(hadResponse);
        UpdateShine_FeedBack();
    }
    /// <summary>
    /// 更新活动的提示红点
    /// </summary>
    public List<bool> UpdateShine_FeedBack(bool isMine = false)
    {
        // Passing isMine = false also refreshes the shine of the feedback panel if that panel is
        // currently open. After that, the combined feedback badge is recomputed from all four
        // activity sources.
        if(!isMine)
        {
            OpenServiceComPanel os = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/ExcitingAct/OpenServiceComPanel") as OpenServiceComPanel;
            if (os)
            {
                FeedActComPanel nFAC = os.GetComponentInChildren<FeedActComPanel>();
                if (nFAC)
                {
                    nFAC.UpdateShine();
                }
            }
        }

        // The criteria match the per-activity badge methods: gem uses progress > 0, while wing,
        // mount and kill-boss use p_state == 1.
        bool nGemStoneShine = false;
        bool nWingShine = false;
        bool nMountShine = false;
        bool nKillBossShine = false;

        if (null != nStoneActResp)
        {
            for (int i = 0; i < nStoneActResp.activity_infos.Length; i++)
            {
                GemstoneActivityInfo nSAI = nStoneActResp.activity_infos[i];
                if (nSAI.progress > 0)
                {
                    nGemStoneShine = true;
                    break;
                }
            }
        }

        if(null != nWingActResp)
        {
            for (int i = 0; i < nWingActResp.activity_infos.Length; i++)
            {
                WingActInfo nWAI = nWingActResp.activity_infos[i];
                if (nWAI.p_state == 1)
                {
                    nWingShine = true;
                    break;
                }
            }
        }

        if (null != nMountActResp)
        {
            for (int i = 0; i < nMountActResp.activity_infos.Length; i++)
            {
                MountActivityInfo nMAI = nMountActResp.activity_infos[i];
                if (nMAI.p_state == 1)
                {
                    nMountShine = true;
                    break;
                }
            }
        }
        //击杀BOSS活动
        KillBossActivityInfoResp nKBAIR = ManagerTemplate<NewActivityManager>.instance.mKillBossInfoResp;
        // Kill-boss data is owned by NewActivityManager and only read here; a null reply leaves
        // its flag false.
        if (null != nKBAIR)
        {
            for (int i = 0; i < nKBAIR.activity_infos.Length;i++ )
            {
                KillBossActInfo nKBAI = nKBAIR.activity_infos[i];
                if (nKBAI.p_state == 1)
                {
                    nKillBossShine = true;
                    break;
                }
            }
        }
        // The feedback badge is on when at least one of the four activities has a claimable entry.
        if (nGemStoneShine || nWingShine || nMountShine || nKillBossShine)
        {
            RedPointManager.instance.updateRedPoint(RedPointConstant.OS_FEEDBACK_ACT, 1);
        }
        else
        {
            RedPointManager.instance.updateRedPoint(RedPointConstant.OS_FEEDBACK_ACT, 0);
        }

        // Callers read the result by position, so the order is fixed: wing, mount, gem, kill-boss.
        List<bool> nList = new List<bool>();
        nList.Add(nWingShine);
        nList.Add(nMountShine);
        nList.Add(nGemStoneShine);
        nList.Add(nKillBossShine);
        return nList;
    }
    //宝石活动信息返回
    void OnGetStoneActResp(params object[] args)
    {
        // There is no first-reply tracking here, because UpdateRed_StoneAct has no unfinished
        // state to mute.
        nStoneActResp = args[1] as GemstoneActivityInfoResp;
        UpdateRed_StoneAct();
        UpdateShine_FeedBack();
    }
    //翅膀活动信息返回
    void OnGetWingActResp(params object[] args)
    {
        // Uses the same first-reply rule as OnGetMountActResp, here for the wing badge.
        bool hadResponse = !(null == nWingActResp);
        nWingActResp = args[1] as WingActInfoResp;
        UpdateRed_WingAct(hadResponse);
        UpdateShine_FeedBack();
    }
    //根据id获取坐骑印记的配置
    public MountActivityCfg GetCfgByid(int id)
    {
        // Linear scan that returns the first entry with a matching id. It returns null when the
        // table failed to load or when no entry matches. The three lookups below work the same
        // way.
        if(null != nMountActTpl)
        {
            for (int i = 0; i < nMountActTpl.data.Count; i++)
            {
                MountActivityCfg nMACfg = nMountActTpl.data[i];
                if (nMACfg.id == id)
                    return nMACfg;
            }
        }
        return null;
    }
    //根据id获取宝石印记的配置
    public GemstoneActivityCfg GetStoneActCfgByid(int id)
    {
        if (null != nStoneActTpl)
        {
            for (int i = 0; i < nStoneActTpl.data.Count; i++)
            {
                GemstoneActivityCfg nMACfg = nStoneActTpl.data[i];
                if (nMACfg.id == id)
                    return nMACfg;
            }
        }
        return null;
    }

    //根据id获取充值返利活动的配置
    public FbRewardCfg GetFeedBackActRewardCfgByid(int id)
    {
        if (null != nFeedBackActRewardTpl)
        {
            for (int i = 0; i < nFeedBackActRewardTpl.data.Count; i++)
            {
                FbRewardCfg nMACfg = nFeedBackActRewardTpl.data[i];
                if (nMACfg.id == id)
                    return nMACfg;
            }
        }
        return null;
    }
    //根据id获取充值返利活动的控制表的配置
    public FeedbackControlCfg GetFeedBackActControlCfgByid(int id)
    {
        if (null != nFeedBackActControlTpl)
        {
            for (int i = 0; i < nFeedBackActControlTpl.data.Count; i++)
            {
                FeedbackControlCfg nMACfg = nFeedBackActControlTpl.data[i];
                if (nMACfg.id == id)
                    return nMACfg;
            }
        }
        return null;
    }
    //请求领取坐骑印记
    public void GetRewardReq_MountAct(short id)
    {
        // Only sends the claim request. No local state changes here; the activity replies handled
        // above are what refresh the badges.
        MountActivityRewardReq nReq = new MountActivityRewardReq();
        nReq.id = id;
        ProtocolManager.instance.SendMessage((ushort)MountProtocol.MountActivityRewardReqCode, nReq);
    }
    //请求领取击杀BOSS
    public void GetRewardReq(short id)
    {
        KillBossActivityRewardReq nReq = new KillBossActivityRewardReq();
        nReq.id = id;
        ProtocolManager.instance.SendMessage((ushort)MountProtocol.KillBossActivityRewardReqCode, nReq);
    }
    //请求领取宝石印记
    public void GetStoneRewardReq(short id)
    {
        GemstoneActivityRewardReq nReq = new GemstoneActivityRewardReq();
        nReq.id = id;
        ProtocolManager.instance.SendMessage((ushort)MountProtocol.GemstoneActivityRewardReqCode, nReq);
    }
    //请求领取仙翼印记
    public void GetWingActRewardReq(short id)
    {
        WingActRewardReq nReq = new WingActRewardReq();
        nReq.id = id;
        ProtocolManager.instance.SendMessage((ushort)MountProtocol.WingActRewardReqCode, nReq);
    }
    #endregion

    void OnGetMountEquipPower(params object[] args)
    {
        // Stores the equipment attribute reply, then tells PureMVC observers that it is available.
        nMountEquipPower = args[1] as NetProtocol.QueryMountEquipAttrsResp;

        var facade = PureMVC.Patterns.Facade.Instance;
        facade.SendNotification("MOUNT_EQUIP_POWER_RESP");
    }

    int getNumCount()
    {
        // Counts the leading rows of the skill table whose stage is 1, stopping at the first row
        // with another stage, and adds one. Example: four stage-1 rows at the top give 5.
        // SetSkillRed uses this as the row step per stage.
        int num = 0;
        for (int i = 0; i < ManagerTemplate<MountManager>.instance.nMountSkillTbl.data.Count; i++)
        {
            DataMountSkill dataMountSkill = ManagerTemplate<MountManager>.instance.nMountSkillTbl.data[i];
            if (dataMountSkill.stage == 1)
            {
                num++;
            }
            else
            {
                break;
            }
        }
        return num + 1;
    }

    /// <summary>
    /// Lights the mount skill badge when the row after the current skill level still has attempts
    /// left and the player's bound coin covers its next cost. Passing false just clears the badge.
    /// </summary>
    public void SetSkillRed(bool isShow = true)
    {
        if (nQMSR == null)
            return;

        if (!isShow)
        {
            RedPointManager.instance.updateRedPoint(RedPointConstant.MOUNT_SKILL, 0);
            return;
        }

        Config.DataMountSkill dms = null;
        int num = nQMSR.lv;
        int stage = nQMSR.stage;
        // Example: lv 2, stage 3 and getNumCount() of 5 give gridNum = 2 + 2 * 5 = 12, so the
        // target row is number 13 among the player's career rows.
        int gridNum = num + (stage - 1) * getNumCount();

        int gridIndex = 0;
        // gridIndex counts only rows of the player's career. dms ends up as the last row, of that
        // career or of career 0, seen while the count equals gridNum + 1.
        for (int i = 0; i < ManagerTemplate<MountManager>.instance.nMountSkillTbl.data.Count; i++)
        {
            DataMountSkill selectData = ManagerTemplate<MountManager>.instance.nMountSkillTbl.data[i];
            if (selectData.career == PlayerManager.me.career)
            {
                gridIndex++;
            }
            if ((selectData.career == PlayerManager.me.career || selectData.career == 0) && gridIndex >= gridNum - 3 && gridIndex <= gridNum + 4)
            {
                if (gridIndex == gridNum + 1)
                    dms = selectData;
            }
        }

        // If no such row exists, there is nothing next to train and the badge is cleared.
        if(dms == null)
        {
            RedPointManager.instance.updateRedPoint(RedPointConstant.MOUNT_SKILL, 0);
            return;
        }

        int mountShine = 0;
        if (dms != null)
        {
            // The allowed attempts are the base entry plus the entry at the player's VIP index.
            // That entry is added only when the VIP level is 1 to 20 and timesLimit is long
            // enough.
            int needTimes = dms.timesLimit[0].times;
            int vip = PlayerManager.me.vip;
            if (vip > 20)
                vip = 0;

            if (vip > 0)
            {
                if (dms.timesLimit.Count > vip)
                {
                    needTimes += dms.timesLimit[vip].times;
                }
            }
            // The cost is the entry at today's attempt count, clamped to the last entry. Example:
            // bindGold [0, 10, 20] with 5 attempts used gives a cost of 20.
            int cost = dms.bindGold[dms.bindGold.Count - 1];
            if (dms.bindGold.Count > nQMSR.times)
            {
                cost = dms.bindGold[nQMSR.times];
            }

            // The badge needs at least one attempt left and enough bound coin for the current
            // cost.
            if (needTimes - nQMSR.times > 0 && (PlayerManager.me.bind_coin >= cost))
            {
                mountShine = 1;
            }
            RedPointManager.instance.updateRedPoint(RedPointConstant.MOUNT_SKILL, mountShine);
        }
    }

    void OnGetMount_SKILL(params object[] args)
    {
        // Stores the skill reply and recomputes its badge. The skill panel is refreshed only if
        // the mount panel exists and the skill child is active in the hierarchy.
        nQMSR = args[1] as QueryMountSkillResp;

        SetSkillRed();

        MountViewPanel panel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Mount/MountPanel") as MountViewPanel;
        if (panel)
        {
            NewRideSkill skillPanel = panel.GetComponentInChildren<NewRideSkill>();
            if (null != skillPanel && skillPanel.gameObject.activeInHierarchy)
            {
                skillPanel.UpdateData(true);
            }
        }
    }

    /// <summary>
    /// Removes exactly the listeners OnInit added. Any handler added in OnInit needs a matching
    /// removal here.
    /// </summary>
    protected override void OnDispose()
    {
        ProtocolManager.instance.RemoveProtocolListener((ushort)MountProtocol.MountGetRespCode, OnGetMountInfo);
        ProtocolManager.instance.RemoveProtocolListener((ushort)MountProtocol.MountPracticeRespCode, OnGetPracticeInfo);
        ProtocolManager.instance.RemoveProtocolListener((ushort)MountProtocol.QueryMountSoulRespCode, OnGetMountSoulInfo);
        ProtocolManager.instance.RemoveProtocolListener((ushort)MountProtocol.MountSoulUpdateRespCode, OnUpdateMountSoulInfo);
        ProtocolManager.instance.RemoveProtocolListener((ushort)MountProtocol.QueryMountSkillRespCode, OnGetMount_SKILL);
        ProtocolManager.instance.RemoveProtocolListener((ushort)MountProtocol.QueryMountEquipAttrsRespCode, OnGetMountEquipPower);

        ProtocolManager.instance.RemoveProtocolListener((ushort)MountProtocol.MountActivityInfoRespCode, OnGetMountActResp);
        ProtocolManager.instance.RemoveProtocolListener((ushort)MountProtocol.GemstoneActivityInfoRespCode, OnGetStoneActResp);
        ProtocolManager.instance.RemoveProtocolListener((ushort)MountProtocol.WingActInfoRespCode, OnGetWingActResp);
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_HERO_INFO", GetMountInfo);
    }

    #region 坐骑培养相关

    public void GetMountTrainList()
    {
        // The reply arrives through OnGetMountSoulInfo.
        QueryMountSoulReq query = new QueryMountSoulReq();
        ProtocolManager.instance.SendMessage((ushort)MountProtocol.QueryMountSoulReqCode, query);
    }

    void OnUpdateMountSoulInfo(params object[] args)
    {
        // Single-mount training update. It replaces the shared attribute array and upserts that
        // mount's entry in mountSoulDict. It does not touch _mountsoulResp, so the training badge
        // checks still read the soul list from the last full query.
        MountSoulUpdateResp response = args[1] as MountSoulUpdateResp;
        mountSoulPublicAttribute = response.attrs;
        if(!mountSoulDict.ContainsKey(response.souls.mount_id))
        {
            mountSoulDict.Add(response.souls.mount_id,response.souls);
        }else
        {
            mountSoulDict[response.souls.mount_id] = response.souls;
        }
        // The notification carries the updated mount_id so views can refresh only that mount.
        PureMVC.Patterns.Facade.Instance.SendNotification("TRAIN_MOUNT_VIEW_UPDATE", response.souls.mount_id);
    }
    /// <summary>
    /// Attribute array shared by every MountSoulData that getMountTrainSoulData returns. It is
    /// replaced by both full queries and single updates.
    /// </summary>
    PlayerChangeInt64[] mountSoulPublicAttribute = null;

    QueryMountSoulResp _mountsoulResp = null;
    public QueryMountSoulResp MountSoulResp
    {
        get { return _mountsoulResp;   }
    }
    void OnGetMountSoulInfo(params object[] args)
    {
        // Full training query. It keeps the whole reply for the badge checks and upserts every
        // soul into mountSoulDict. Entries for mounts missing from this reply stay in the
        // dictionary.
        QueryMountSoulResp response = args[1] as QueryMountSoulResp;
        _mountsoulResp = response;
        mountSoulPublicAttribute = response.attrs;
        foreach (var soul in response.souls)
        {
            if ( !mountSoulDict.ContainsKey(soul.mount_id))
            {
                mountSoulDict.Add(soul.mount_id, soul);
            }
            else
            {
                mountSoulDict[soul.mount_id] = soul;
            }
        }
        // Observers are notified first, then the training badge is recomputed from the reply just
        // stored.
        PureMVC.Patterns.Facade.Instance.SendNotification("MOUNT_SOUL_RESP");

        UpdateRedForMountSoul();
    }

    public void UpdateRedForSoul(UIButton bt, Mountsoulcfg cfg)
    {
        // Sets the button hint status to 1 when MountSoulHasRed reports a free training step and
        // to 2 otherwise. A null button or config is ignored.
        if (null != bt && null != cfg)
        {
            if (MountSoulHasRed(cfg))
            {
                bt.hint.status = 1; 
            }else
            {
                bt.hint.status = 2; 
            }
        }
    }

    public void UpdateRedForMountSoul()
    {
        // Lights the training badge when any soul below its max level, whose config can be found,
        // has a zero in either cost list at today's attempt index. Does nothing if no full query
        // has arrived yet.
        int shine = 0;
        if (null == _mountsoulResp)
            return;

        foreach (var mSoul in _mountsoulResp.souls)
        {
            var cfg = GetMountSoulCfg_Red(mSoul.mount_id);
            if (cfg != null)
            {
                // A mount at or above its max level can no longer train, so it cannot light the
                // badge.
                if (mSoul.level >= cfg.maxLevel)
                    continue;

                //cost
                int costGold = 0;
                int costBindGold = 0;
                // The index is clamped to the last entry of bindGoldPerTime, and the same index is
                // used for goldPerTime. Example: 2 attempts with a 4-entry list reads index 2; 6
                // attempts read index 3.
                if (mSoul.today_practice_times < cfg.bindGoldPerTime.Count)
                {
                    costGold = cfg.bindGoldPerTime[mSoul.today_practice_times];
                    costBindGold = cfg.goldPerTime[mSoul.today_practice_times];
                }
                else
                {
                    costGold = cfg.bindGoldPerTime[cfg.bindGoldPerTime.Count - 1];
                    costBindGold = cfg.goldPerTime[cfg.bindGoldPerTime.Count - 1];
                }

                // One free training step is enough, so the scan stops at the first one.
                if (costGold == 0 || costBindGold == 0 )
                {
                    shine = 1;
                    break;
                }

                int needNum = 0;
                foreach (var item in cfg.upCond)
                {
                    for (int i = 0; i < cfg.upCond.Count; i++)
                    {
                        needNum = cfg.upCond[i].num;
                        if (ItemManager.instance.SpecifyItemCount(cfg.upCond[i].goodsId) >= needNum)
                        {
                            break;
                        }
                    }
                }
            }
        }

        // Turns the count into a 0/1 badge value.
        int iShine = (shine <= 0) ? 0 : 1;
        RedPointManager.instance.updateRedPoint(RedPointConstant.MOUNT_SOUL, iShine);
    }

    /// <summary>
    /// 坐骑培养
    /// </summary>
    public bool MountSoulHasRed(Mountsoulcfg cfg)
    {
        // Checks one training config against the last full soul query: true only if that mount is
        // present, below max level, and either cost at today's attempt index is zero.
        bool shine = false;
        // The freshly created soul acts as the "not found" marker; the lookup below counts as a
        // hit only when mount_id is nonzero.
        MountSoul mSoul = new MountSoul();
        if (null == _mountsoulResp)
            return shine;

        foreach (var item in _mountsoulResp.souls)
        {
            if (item.mount_id == cfg.id)
            {
                mSoul = item;
                break;
            }
        }
        if(mSoul.mount_id != 0)
        {
            if (mSoul.level >= cfg.maxLevel)
                return shine;

            //cost
            int costGold = 0;
            int costBindGold = 0;
            if (mSoul.today_practice_times < cfg.bindGoldPerTime.Count)
            {
                costGold = cfg.bindGoldPerTime[mSoul.today_practice_times];
                costBindGold = cfg.goldPerTime[mSoul.today_practice_times];
            }
            else
            {
                costGold = cfg.bindGoldPerTime[cfg.bindGoldPerTime.Count - 1];
                costBindGold = cfg.goldPerTime[cfg.bindGoldPerTime.Count - 1];
            }

            if (costGold == 0 || costBindGold == 0)
            {
                shine = true;
                return shine;
            }
        }
       
        return shine;
    }


    #endregion

    void GetMountInfo(params object[] args)
    {
        // Requests this player's mount info by player id. The reply goes to OnGetMountInfo.
        MountGetReq request = new MountGetReq();

        request.id = PlayerManager.me.id;
        ProtocolManager.instance.SendMessage((ushort)MountProtocol.MountGetReqCode, request);


        //请求 或者求转职后的 坐骑培养信息
        GetMountTrainList();
    }

    //获取本人坐骑（根据职业取）
    public List<Config.Mountcfg> GetMyMountCfg()
    {
        // Returns the mount configs whose career matches the player's. The list is empty when the
        // table is missing.
        List<Config.Mountcfg> mountList = new List<Mountcfg>();
        if (_mountTpl != null)
        {
            for (int i = 0; i < _mountTpl.data.Count; i++)
            {
                if (_mountTpl.data[i].career == PlayerManager.me.career)
                    mountList.Add(_mountTpl.data[i]);
            }
        }
        return mountList;
    }

    void OnGetPracticeInfo(params object[] args)
    {
        // args[0] is the result code, and only 0 is handled; any other code leaves all state
        // unchanged.
        if ((int)args[0] == 0)
        {
            MountPracticeResp response = args[1] as MountPracticeResp;
            MountUpinfo = response;
            isUping = true;
            // Copies the new progress into the stored mount info so readers of MountInfo see it.
            // This requires OnGetMountInfo to have run first.
            MountInfo.cur_progress = response.cur_progress;
            EventManager.instance.DispatchEvent(ManagerTemplate<MountManager>.instance, "NEW_MOUNT_PRACTICE");
        }
    }

    void OnGetMountInfo(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            // The event goes out before CalConditionFulfill, so listeners see the new info before
            // the main badge is recomputed.
            MountInfo = args[1] as MountGetResp;
            EventManager.instance.DispatchEvent(ManagerTemplate<MountManager>.instance, "NEW_MOUNT_GET_INFO");
            CalConditionFulfill();
        }
    }


    public Mountcfg GetMountCfg(long id)
    {
        // Returns the first config with this id, or null if there is none.
        return _mountTpl.data.Find(e => e.id == id);
    }

    public Mountcfg GetLastMountCfgByNextID(long id)
    {
        // Finds the config whose nextId points at the given id, which is the previous step in the
        // upgrade chain.
        return _mountTpl.data.Find(e => e.nextId == id);
    }

    public List<Mountsoulcfg> GetMountSoulCfgListByCareer(int career)
    {
        // Builds a new list of training configs for one career, in table order.
        List<Mountsoulcfg> list = new List<Mountsoulcfg>();

        foreach(Mountsoulcfg cfg in _mountSoulTpl.data)
        {
            if (cfg.career == career)
                list.Add(cfg);
        }
        return list;
    }

    public string GetMountNameByLevel(int level)
    {
        // Returns the name of the first config at this level, or an empty string if none matches.
        Mountcfg cfg = _mountTpl.data.Find(e => e.lv == level);
        if (cfg == null)
            return string.Empty;

        return cfg.name;
    }

    public Config.Mountcfg CurMountcfg
    {
        // Recomputed on each read from the stored mount info.
        get { return GetMountCfg(MountInfo.cfg_id); }
    }

    public bool isRiding()
    {
        // A status of 1 counts as riding; no info counts as not riding.
        if (MountInfo != null)
        {
            if (MountInfo.status == 1)
                return true;
        }
        return false;
    }

    public bool CanAutoRiding()
    {
        // Auto-riding is allowed only when mount info exists, oper_type is 1 and the player is not
        // already riding.
        if (MountInfo == null)
        {
            return false;
        }
        if (MountInfo.oper_type == 1 && !isRiding())
        {
            return true;
        }
        return false;

    }

    public bool CalConditionFulfill()
    {
        // Updates the main mount badge from the stored mount info and returns whether any upgrade
        // item condition is met. It returns false with no info, or at the final step.
        MountGetResp request = MountInfo;
        bool IsFull = false;
        if (request != null)
        {
            // The config for cfg_id is dereferenced directly, so the id must exist in the mount
            // table.
            Config.Mountcfg cfg = ManagerTemplate<MountManager>.instance.GetMountCfg(request.cfg_id);
            // Full star, zero points and no next id mark the top of the chain. It returns false
            // there without touching the badge.
            if (request.star == cfg.starsPerId && request.point == 0 && cfg.nextId == 0)
            {
                return IsFull;
            }

            //cost
            int costGold = 0;
            int costBindGold = 0;
            // Same clamped cost lookup as the training check: today's attempt index, or the last
            // entry once the list runs out.
            if (request.today_practice_times < cfg.bindGoldPerTime.Count)
            {
                costGold = cfg.bindGoldPerTime[(int)request.today_practice_times];
                costBindGold = cfg.goldPerTime[(int)request.today_practice_times];
            }
            else
            {
                costGold = cfg.bindGoldPerTime[cfg.bindGoldPerTime.Count - 1];
                costBindGold = cfg.goldPerTime[cfg.bindGoldPerTime.Count - 1];
            }

            // A free practice step lights the main badge; otherwise the badge is cleared before
            // the item check runs.
            if (costGold == 0 || costBindGold == 0)
            {
                RedPointManager.instance.updateRedPoint(RedPointConstant.MOUNT_MAIN, 1);
            }else
            {
                RedPointManager.instance.updateRedPoint(RedPointConstant.MOUNT_MAIN, 0);
            }

            int needNum = 0;
            // IsFull becomes true once any single upCond item is held in at least its required
            // count.
            foreach (var item in cfg.upCond)
            {
                for (int i = 0; i < cfg.upCond.Count; i++)
                {
                    needNum = cfg.upCond[i].num;
                    if (ItemManager.instance.SpecifyItemCount(cfg.upCond[i].goodsId) >= needNum)
                    {
                        IsFull = true;
                        break;
                    }
                }
            }
            if (IsFull)
            {
                // The item condition can light the badge only on the first call that finds it met.
                // Later calls leave it as the cost check set it.
                if (FirstLoadShine == true)
                {
                    RedPointManager.instance.updateRedPoint(RedPointConstant.MOUNT_MAIN, 1);
                    FirstLoadShine = false;
                }
            }
        }
        return IsFull;
    }

    //比较属性
    private string CompareOneValue(Config.PropertyList p, List<Config.PropertyList> comparePropertylist, string comparename)
    {
        // Shows the current value plus the difference to the matching compare entry: green with a
        // plus sign when higher, red when lower. A missing compare entry would fail on
        // dereference.
        string str = string.Empty;
        int differ = comparePropertylist.Find(e => e.propertyType == comparename).propertyValue - p.propertyValue;
        // Differences of 10000 or more in magnitude are shown scaled, with a localized unit
        // suffix.
        if (Math.Abs(differ) < 10000)
        {
            if (differ > 0)
            {
                str = p.propertyValue.ToString() + "[00ff2a]" + "+" + differ.ToString();
            }
            else if (differ < 0)
            {
                str = p.propertyValue.ToString() + "[ff0000]" + differ.ToString();
            }
            else
            {
                str = p.propertyValue.ToString();
            }
        }
        else
        {
            // Example: current 5000 and compare 30000 give a difference of 25000, shown as "+2.5"
            // followed by the suffix.
            float differ2 = differ * 0.0001f;
            if (differ > 0)
            {
                str = p.propertyValue.ToString() + "[00ff00]" + "+" + Math.Round(differ2, 1) + OTManager.instance.GetOT("TENTHOUSAND");
            }
            else if (differ < 0)
            {
                str = p.propertyValue.ToString() + "[ff0000]" + Math.Round(differ2, 1) + OTManager.instance.GetOT("TENTHOUSAND");
            }
            else
            {
                str = p.propertyValue.ToString();
            }

        }

        return str;
    }

    private string CompareOneValue_com(Config.PropertyList p, Config.PropertyList p_2, List<Config.PropertyList> propertylist, List<Config.PropertyList> comparePropertylist, string comparename, NetProtocol.MountGetResp rep, Config.Mountcfg cfg)
    {
        // Sign and amount come from different bases. The sign compares the target value with the
        // current value scaled by argAttr2. The shown amount is the target minus the unscaled
        // current value.
        string str = string.Empty;
        int value;
        int differ = 0;
        Config.PropertyList ma = propertylist.Find(e => e.propertyType == comparename);
        Config.PropertyList mb = cfg.argAttr2.Find(e => e.propertyType == comparename);
        // Integer formula used throughout: base + bonus * factor / 10000, with factor = arg1 +
        // arg2*star + (star*pointsPerStar + point)*arg3. Example: arg1 10000, arg2 1000, arg3 100,
        // star 2, pointsPerStar 10, point 3 give factor 14300, so a bonus of 200 adds 286.
        value = ma.propertyValue + mb.propertyValue * (cfg.arg1 + cfg.arg2 * rep.star + (rep.star * cfg.pointsPerStar + rep.point) * cfg.arg3) / 10000;
        int value2 = comparePropertylist.Find(e => e.propertyType == comparename).propertyValue;
        differ = value2 - value;
        if (differ > 0)
        {
            differ = value2 - ma.propertyValue;
            str = ma.propertyValue.ToString() + "[00ff00]" + " +" + "(" + differ.ToString() + ")" + "[-]";
        }
        else if (differ < 0)
        {
            differ = value2 - ma.propertyValue;
            str = ma.propertyValue.ToString() + "[ff0000]" + " -" + "(" + (-differ).ToString() + ")" + "[-]";
        }
        else
        {
            differ = value2 - ma.propertyValue;
            str = ma.propertyValue.ToString();
        }

        return str;
    }


    private string NewCompareOneValue(Config.PropertyList p, List<Config.PropertyList> propertylist, string comparename, NetProtocol.MountGetResp rep, Config.Mountcfg cfg)
    {
        // Returns only the gain from spending one more point, as a green "+n" string.
        string str = string.Empty;

        Config.PropertyList ma = propertylist.Find(e => e.propertyType == comparename);
        Config.PropertyList mb = cfg.argAttr1.Find(e => e.propertyType == comparename);
        int value = 0;
        int value2 = 0;
        int differ = 0;
        // At point 9 the next value also adds one to the star in the arg2 term. The
        // star*pointsPerStar term keeps the current star and uses point 10.
        if (rep.point != 9)
        {
            value = mb.propertyValue + ma.propertyValue * (cfg.arg1 + cfg.arg2 * rep.star + (rep.star * cfg.pointsPerStar + rep.point) * cfg.arg3) / 10000;
            value2 = mb.propertyValue + ma.propertyValue * (cfg.arg1 + cfg.arg2 * rep.star + (rep.star * cfg.pointsPerStar + (rep.point + 1)) * cfg.arg3) / 10000;
            differ = value2 - value;
        }
        else
        {
            value = mb.propertyValue + ma.propertyValue * (cfg.arg1 + cfg.arg2 * rep.star + (rep.star * cfg.pointsPerStar + rep.point) * cfg.arg3) / 10000;
            value2 = mb.propertyValue + ma.propertyValue * (cfg.arg1 + cfg.arg2 * (rep.star + 1) + (rep.star * cfg.pointsPerStar + (rep.point + 1)) * cfg.arg3) / 10000;
            differ = value2 - value;
        }

        str = "[00ff2a]" + "+" + differ.ToString() + "[-]";

        return str;
    }



    private string NewCompareOneValue_normal(Config.PropertyList p_1, Config.PropertyList p, string comparename, NetProtocol.MountGetResp rep, Config.Mountcfg cfg)
    {
        string str = string.Empty;

        // This is the bonus alone, without a base term, shown after the base value from argAttr1.
        // A zero bonus shows just the base.
        int value = p.propertyValue * (cfg.arg1 + cfg.arg2 * rep.star + (rep.star * cfg.pointsPerStar + rep.point) * cfg.arg3) / 10000;

        if (value > 0)
        {
            str = p_1.propertyValue.ToString() + "[00ff2a]" + " +" + "(" + value.ToString() + ")" + "[-]";
        }
        else if (value < 0)
        {
            str = p_1.propertyValue.ToString() + "[ff0000]" + " -" + "(" + (-value).ToString() + ")" + "[-]";
        }
        else
        {
            str = p_1.propertyValue.ToString();
        }
        return str;
    }

    private string CompareTwoValue(List<Config.PropertyList> propertylist, List<Config.PropertyList> comparePropertylist, string comparenameMin, string comparenameMax)
    {
        // For a min/max pair, the min value is shown plain and only the max value gets the
        // coloured difference against the compare list. Both go into the two-value format string.
        string str = string.Empty;
        string valuestr1 = string.Empty;
        string valuestr2 = string.Empty;
        int differ = 0;
        Config.PropertyList a1 = propertylist.Find(e => e.propertyType == comparenameMin);
        Config.PropertyList a2 = propertylist.Find(e => e.propertyType == comparenameMax);
        Config.PropertyList c2 = comparePropertylist.Find(e => e.propertyType == comparenameMax);
        valuestr1 = a1.propertyValue.ToString();
        differ = c2.propertyValue - a2.propertyValue;
        if (differ > 0)
        {
            valuestr2 = a2.propertyValue.ToString() + "[00ff2a]" + "+" + differ.ToString() + "[-]";
        }
        else if (differ < 0)
        {
            valuestr2 = a2.propertyValue.ToString() + "[ff0000]" + differ.ToString() + "[-]";
        }
        else
        {
            valuestr2 = a2.propertyValue.ToString();
        }
        // "property_format1" is a localized pattern that takes two values, used here for the min
        // and max.
        str = OTManager.instance.GetOT("property_format1", valuestr1, valuestr2);

        return str;
    }

    private string CompareTwoValue_com(List<Config.PropertyList> propertylist, List<Config.PropertyList> comparePropertylist, string comparenameMin, string comparenameMax, NetProtocol.MountGetResp rep, Config.Mountcfg cfg)
    {
        string str = string.Empty;
        string str3 = string.Empty;
        string valuestr1 = string.Empty;
        string valuestr2 = string.Empty;
        string valuestr3 = string.Empty;
        string v4 = string.Empty;
        int differ = 0;
        int value2 = 0;
        Config.PropertyList b2 = cfg.argAttr2.Find(e => e.propertyType == comparenameMax);
        Config.PropertyList a1 = propertylist.Find(e => e.propertyType == comparenameMin);
        Config.PropertyList a2 = propertylist.Find(e => e.propertyType == comparenameMax);
        Config.PropertyList c1 = comparePropertylist.Find(e => e.propertyType == comparenameMin);
        Config.PropertyList c2 = comparePropertylist.Find(e => e.propertyType == comparenameMax);
        // The sign is decided by the compare max against the current max scaled by argAttr2 (same
        // formula as CompareOneValue_com).
        value2 = a2.propertyValue + b2.propertyValue * (cfg.arg1 + cfg.arg2 * rep.star + (rep.star * cfg.pointsPerStar + rep.point) * cfg.arg3) / 10000;
        valuestr1 = a1.propertyValue.ToString();
        differ = c2.propertyValue - value2;
        int totalminDiffer = c1.propertyValue - a1.propertyValue;
        v4 = totalminDiffer.ToString();
        int totalmaxDiffer = c2.propertyValue - a2.propertyValue;
        valuestr3 = totalmaxDiffer.ToString();
        str3 = OTManager.instance.GetOT("property_format1", v4, valuestr3);
        // When higher, the bracket shows compare minus current for both min and max. When lower,
        // the operands are swapped so both numbers are positive after the minus sign.
        if (differ > 0)
        {
            valuestr2 = a2.propertyValue.ToString() + "[00ff2a]" + " +" + "(" + str3 + ")" + "[-]";
        }
        else if (differ < 0)
        {
            int totalminDiffer2 = a1.propertyValue - c1.propertyValue;
            v4 = totalminDiffer2.ToString();
            valuestr3 = (a2.propertyValue - c2.propertyValue).ToString();
            str3 = OTManager.instance.GetOT("property_format1", v4, valuestr3);
            valuestr2 = a2.propertyValue.ToString() + "[ff0000]" + " -" + "(" + str3 + ")" + "[-]";
        }
        else
        {
            valuestr2 = a2.propertyValue.ToString();
        }

        str = OTManager.instance.GetOT("property_format1", valuestr1, valuestr2);

        return str;
    }

    private string NewCompareTwoValue(List<Config.PropertyList> propertylist, string comparenameMin, string comparenameMax, NetProtocol.MountGetResp rep, Config.Mountcfg cfg)
    {
        // Gain in both min and max from one more point. It uses argAttr1 as the base and the list
        // values as the scaled bonus.
        string str = string.Empty;
        Config.PropertyList a1 = propertylist.Find(e => e.propertyType == comparenameMin);
        Config.PropertyList a2 = propertylist.Find(e => e.propertyType == comparenameMax);
        Config.PropertyList b1 = cfg.argAttr1.Find(e => e.propertyType == comparenameMin);
        Config.PropertyList b2 = cfg.argAttr1.Find(e => e.propertyType == comparenameMax);
        int valuemin1 = 0;
        int valuemax1 = 0;
        int valuemin2 = 0;
        int valuemax2 = 0;
        int differmin = 0;
        int differmax = 0;
        // Same point-9 rule as NewCompareOneValue: the next step also raises the star in the arg2
        // term.
        if (rep.point != 9)
        {
            valuemin1 = b1.propertyValue + a1.propertyValue * (cfg.arg1 + cfg.arg2 * rep.star + (rep.star * cfg.pointsPerStar + rep.point) * cfg.arg3) / 10000;
            valuemin2 = b1.propertyValue + a1.propertyValue * (cfg.arg1 + cfg.arg2 * rep.star + (rep.star * cfg.pointsPerStar + (rep.point + 1)) * cfg.arg3) / 10000;
            differmin = valuemin2 - valuemin1;

            valuemax1 = b2.propertyValue + a2.propertyValue * (cfg.arg1 + cfg.arg2 * rep.star + (rep.star * cfg.pointsPerStar + rep.point) * cfg.arg3) / 10000;
            valuemax2 = b2.propertyValue + a2.propertyValue * (cfg.arg1 + cfg.arg2 * rep.star + (rep.star * cfg.pointsPerStar + (rep.point + 1)) * cfg.arg3) / 10000;
            differmax = valuemax2 - valuemax1;
        }
        else
        {
            valuemin1 = b1.propertyValue + a1.propertyValue * (cfg.arg1 + cfg.arg2 * rep.star + (rep.star * cfg.pointsPerStar + rep.point) * cfg.arg3) / 10000;
            valuemin2 = b1.propertyValue + a1.propertyValue * (cfg.arg1 + cfg.arg2 * (rep.star + 1) + (rep.star * cfg.pointsPerStar + (rep.point + 1)) * cfg.arg3) / 10000;
            differmin = valuemin2 - valuemin1;

            valuemax1 = b2.propertyValue + a2.propertyValue * (cfg.arg1 + cfg.arg2 * rep.star + (rep.star * cfg.pointsPerStar + rep.point) * cfg.arg3) / 10000;
            valuemax2 = b2.propertyValue + a2.propertyValue * (cfg.arg1 + cfg.arg2 * (rep.star + 1) + (rep.star * cfg.pointsPerStar + (rep.point + 1)) * cfg.arg3) / 10000;
            differmax = valuemax2 - valuemax1;
        }

        str = "[00ff2a]" + "+" + OTManager.instance.GetOT("property_format1", differmin.ToString(), differmax.ToString()) + "[-]";
        return str;
    }

    private string NewCompareTwoValue_normal(List<Config.PropertyList> propertylist, string comparenameMin, string comparename_1, string comparenameMax, NetProtocol.MountGetResp rep, Config.Mountcfg cfg)
    {
        // Shows the argAttr1 min and max as the base, followed by the scaled bonus range taken
        // from the list.
        string str = string.Empty;
        string valuestr1 = string.Empty;
        string valuestr2 = string.Empty;
        string differstr = string.Empty;
        int valuemin = 0;
        int valuemax = 0;
        string differ = string.Empty;
        int value = 0;
        Config.PropertyList a1 = propertylist.Find(e => e.propertyType == comparenameMin);
        Config.PropertyList a2 = propertylist.Find(e => e.propertyType == comparenameMax);
        Config.PropertyList b1 = cfg.argAttr1.Find(e => e.propertyType == comparenameMin);
        Config.PropertyList b2 = cfg.argAttr1.Find(e => e.propertyType == comparenameMax);

        valuemin = a1.propertyValue * (cfg.arg1 + cfg.arg2 * rep.star + (rep.star * cfg.pointsPerStar + rep.point) * cfg.arg3) / 10000;
        valuemax = a2.propertyValue * (cfg.arg1 + cfg.arg2 * rep.star + (rep.star * cfg.pointsPerStar + rep.point) * cfg.arg3) / 10000;

        valuestr1 = b1.propertyValue.ToString();
        valuestr2 = b2.propertyValue.ToString();
        // The midpoint of the two bonuses decides the colour and sign. A zero midpoint leaves the
        // max shown without any bonus.
        value = (valuemin + valuemax) / 2;
        differ = OTManager.instance.GetOT("property_format1", valuemin.ToString(), valuemax.ToString());


        if (value > 0)
        {
            valuestr2 = valuestr2 + "[00ff00]" + " +" + "(" + differ + ")" + "[-]";
        }
        else if (value < 0)
        {
            differ = OTManager.instance.GetOT("property_format1", (-valuemin).ToString(), (-valuemax).ToString());
            valuestr2 = valuestr2 + "[ff0000]" + " -" + "(" + differ + ")" + "[-]";
        }

        str = OTManager.instance.GetOT("property_format1", valuestr1, valuestr2);
        return str;
    }

    public void NewProperty()
    {
       
    }

    public void NewSetComparePropertyField(List<PropertyUnit> UnitList, List<Config.PropertyList> propertylist, MountGetResp rep, Config.Mountcfg cfg)
    {
        // Fills one UnitList row per property index with the one-point gain, then writes the level
        // requirement into the row after the last property. UnitList must have at least
        // propertylist.Count + 1 rows.
        Config.PropertyList p = new Config.PropertyList();
        string valuestr = string.Empty;
        string s = string.Empty;
        string comparename = string.Empty;
        // One holder is reused across the loop. Rows keyed "nothing" are never written, so their
        // UnitList slots keep whatever they showed before.
        MountProperty unit = new MountProperty();  
 
        for (int i = 0; i < propertylist.Count; i++)
        {
            // Remembers the last index walked so the level row goes in the unit after the last
            // property; an empty list leaves lastPropertyIndex at its old value.
            lastPropertyIndex = i;
            p = propertylist[i];
            if (p == null)
            {
                continue;
            }
            s = p.propertyType;
            valuestr = p.propertyType;
            comparename = p.propertyType;
            // A name containing "min" is checked first and is shown together with its "max"
            // partner. Its label key swaps "min" for "p", so a name like x_min looks up the label
            // x_p.
            if (s.IndexOf("min") != -1)
            {
                valuestr = valuestr.Replace("min", "max");
                unit.key = OTManager.instance.GetOT(comparename.Replace("min", "p"));
                unit.value = NewCompareTwoValue(propertylist, s, valuestr, rep, cfg);
            }
            else if (s.IndexOf("max") != -1)
            {
                // The max half of a pair is already shown on its min row, so it is skipped.
                unit.key = "nothing";
            }
            else
            {
                // Single values look up their label under the name prefixed with "p_".
                comparename = comparename.Insert(0, "p_");
                unit.key = OTManager.instance.GetOT(comparename);
                unit.value = NewCompareOneValue(p, propertylist, p.propertyType, rep, cfg);
            }
            if (unit.key != "nothing")
            {
                UnitList[i].gameObject.SetActive(true);
                UnitList[i].SetPropertyDirectly(unit.key, unit.value);
            }
        }

        // Without level requirements, the level row shows that the condition is met.
        if (cfg.reqPlayerLv.Count == 0)
        {
            UnitList[lastPropertyIndex + 1].gameObject.SetActive(true);
            UnitList[lastPropertyIndex + 1].SetPropertyDirectly("等 级:  ", "[00ff2a]满足条件[-]");
        }
        else
        {
            // Non-matching entries write the "met" text. The entry matching the current star and
            // point overwrites it with the required level: green if the player has reached it, red
            // if not. The loop then stops.
            for (int i = 0; i < cfg.reqPlayerLv.Count; i++)
            {
                if (rep.point == cfg.reqPlayerLv[i].point && rep.star == cfg.reqPlayerLv[i].star)
                {
                    if (cfg.reqPlayerLv[i].lv <= PlayerManager.me.lv)
                    {
                        UnitList[lastPropertyIndex + 1].gameObject.SetActive(true);
                        UnitList[lastPropertyIndex + 1].SetPropertyDirectly("等 级:  ", "[00ff2a]" + cfg.reqPlayerLv[i].lv.ToString());
                    }
                    else
                    {
                        UnitList[lastPropertyIndex + 1].gameObject.SetActive(true);
                        UnitList[lastPropertyIndex + 1].SetPropertyDirectly("等 级:  ", "[ff0000]" + cfg.reqPlayerLv[i].lv.ToString());
                    }
                    break;
                }
                else
                {
                    UnitList[lastPropertyIndex + 1].gameObject.SetActive(true);
                    UnitList[lastPropertyIndex + 1].SetPropertyDirectly("等 级:  ", "[00ff2a]满足条件[-]");
                }
            }
        }
    }

    public void NewSetComparePropertyField_normal(List<PropertyUnit> UnitList, List<Config.PropertyList> propertylist, MountGetResp rep, Config.Mountcfg cfg)
    {
        // Same row layout as NewSetComparePropertyField but showing the current bonus, and without
        // the level row. cfg.argAttr1 is read at each property index, so it needs at least as many
        // entries as propertylist.
        Config.PropertyList p = new Config.PropertyList();
        Config.PropertyList p_1 = new Config.PropertyList();
        string valuestr = string.Empty;
        string valuestr1 = string.Empty;
        string valuestr2 = string.Empty;
        string s = string.Empty;
        MountProperty unit = new MountProperty();

        for (int i = 0; i < propertylist.Count; i++)
        {
            p = propertylist[i];
            p_1 = cfg.argAttr1[i];
            if (p == null)
            {
                continue;
            }
            s = p.propertyType;
            valuestr = p.propertyType;
            valuestr1 = p_1.propertyType;
            valuestr2 = p.propertyType;
            if (s.IndexOf("min") != -1)
            {
                valuestr = valuestr.Replace("min", "max");
                unit.key = OTManager.instance.GetOT(valuestr2.Replace("min", "p"));
                unit.value = NewCompareTwoValue_normal(propertylist, s, valuestr1, valuestr, rep, cfg);

            }
            else if (s.IndexOf("max") != -1)
            {
                unit.key = "nothing";
            }
            else
            {
                valuestr2 = valuestr2.Insert(0, "p_");
                unit.key = OTManager.instance.GetOT(valuestr2);
                unit.value = NewCompareOneValue_normal(p_1, p, p.propertyType, rep, cfg);
            }
            if (unit.key != "nothing")
            {
                UnitList[i].gameObject.SetActive(true);
                UnitList[i].SetPropertyDirectly(unit.key, unit.value);
            }
        }

    }

    public void SetComparePropertyField_com(List<PropertyUnit> UnitList, List<Config.PropertyList> propertylist, List<Config.PropertyList> comparePropertylist, MountGetResp rep, Config.Mountcfg cfg)
    {
        // Shows the comparison against comparePropertylist with argAttr2 scaling, using the same
        // row layout as the other property methods.
        Config.PropertyList p = new Config.PropertyList();
        Config.PropertyList p_2 = new Config.PropertyList();
        string valuestr = string.Empty;
        string valuestr2 = string.Empty;
        string comparename = string.Empty;
        MountProperty unit = new MountProperty();

        for (int i = 0; i < propertylist.Count; i++)
        {
            p = propertylist[i];
            // Each row's property is taken from cfg.argAttr2 at the same index. So propertylist
            // sets the loop count and the values in the helpers, while argAttr2 decides the names.
            p_2 = p = cfg.argAttr2[i];
            if (p == null)
            {
                continue;
            }
            valuestr2 = p.propertyType;
            valuestr = p.propertyType;
            comparename = p.propertyType;
            if (valuestr2.IndexOf("min") != -1)
            {
                valuestr = valuestr.Replace("min", "max");
                unit.key = OTManager.instance.GetOT(comparename.Replace("min", "p"));
                unit.value = CompareTwoValue_com(propertylist, comparePropertylist, valuestr2, valuestr, rep, cfg);
            }
            else if (valuestr2.IndexOf("max") != -1)
            {
                unit.key = "nothing";
            }
            else
            {
                comparename = comparename.Insert(0, "p_");
                unit.key = OTManager.instance.GetOT(comparename);
                unit.value = CompareOneValue_com(p, p_2, propertylist, comparePropertylist, p.propertyType, rep, cfg);
            }
            if (unit.key != "nothing")
            {
                UnitList[i].gameObject.SetActive(true);
                UnitList[i].SetPropertyDirectly(unit.key, unit.value);
            }
        }
    }

    public void SetComparePropertyField(List<PropertyUnit> UnitList, List<Config.PropertyList> propertylist, List<Config.PropertyList> comparePropertylist)
    {
        // Plain comparison without the level formula: each row shows the current value and its
        // difference to the matching compare entry.
        Config.PropertyList p = new Config.PropertyList();
        string valuestr = string.Empty;
        string s = string.Empty;
        string comparename = string.Empty;
        MountProperty unit = new MountProperty();

        for (int i = 0; i < propertylist.Count; i++)
        {
            p = propertylist[i];
            if (p == null)
            {
                continue;
            }
            s = p.propertyType;
            valuestr = p.propertyType;
            comparename = p.propertyType;
            if (s.IndexOf("min") != -1)
            {
                valuestr = valuestr.Replace("min", "max");
                unit.key = OTManager.instance.GetOT(comparename.Replace("min", "p"));
                unit.value = CompareTwoValue(propertylist, comparePropertylist, s, valuestr);
            }
            else if (s.IndexOf("max") != -1)
            {
                unit.key = "nothing";
            }
            else
            {
                comparename = comparename.Insert(0, "p_");
                unit.key = OTManager.instance.GetOT(comparename);
                unit.value = CompareOneValue(p, comparePropertylist, p.propertyType);
            }
            if (unit.key != "nothing")
            {
                UnitList[i].gameObject.SetActive(true);
                UnitList[i].SetPropertyDirectly(unit.key, unit.value);
            }
        }
    }

    #region 装备数据更新
    
    public Config.MountEquipExtraAttrs GetMountEquipAddCfg(int equipid)
    {
        // Returns the first extra-attribute entry with this id, whatever its mount; throws if the
        // table failed to load.
        foreach (var item in nMountEquipActiveAddTbl.data)
        {
            if (item.id == equipid)
            {
                return item;
            }
        }
        return null;
    }

    public List<InvGameItem> SetCurrentMountEquip(Config.Mountcfg cfg)
    {
        // Equipment slots are grouped five per mount level. Level 1 takes every location up to 5;
        // level n takes locations above 5(n-1) and up to 5n. Example: level 3 gets locations 11 to
        // 15.
        List<InvGameItem> curMountEquipList = new List<InvGameItem>();
        List<InvGameItem> mountEquipList = ManagerTemplate<ItemManager>.instance.MountEquipList;
        foreach (var item in mountEquipList)
        {
            if (cfg.lv == 1)
            {
                if (item.miteminfo.location <= 5)
                    curMountEquipList.Add(item);
            }
            else
            {
                if (item.miteminfo.location <= cfg.lv * 5 && item.miteminfo.location > (cfg.lv - 1) * 5)
                    curMountEquipList.Add(item);
            }
        }
        return curMountEquipList;
    }

    public Config.MountEquipExtraAttrs GetMountEquipActiveAddCfg(int equipid)
    {
        // Unlike GetMountEquipAddCfg, this also requires the entry's mountId to equal the chosen
        // mount's level.
        foreach (var item in nMountEquipActiveAddTbl.data)
        {
            if (item.id == equipid && item.mountId == ChoiceMount.lv)
            {
                return item;
            }
        }
        return null;
    }

    #endregion

    //根据坐骑配置获取坐骑培养配置
    public Config.Mountsoulcfg GetMountSoulCfg(Mountcfg cfg)
    {
        // Training configs share ids with mount configs, so the mount config's id selects its
        // training entry.
        foreach (var item in _mountSoulTpl.data)
        {
            if (item.id == cfg.id)
            {
                return item;
            }
        }
        return null;
    }

    public Config.Mountsoulcfg GetMountSoulCfg_Red(int id)
    {
        // Same lookup as GetMountSoulCfg, but by raw id; the training badge uses it with mount_id.
        foreach (var item in _mountSoulTpl.data)
        {
            if (item.id == id)
            {
                return item;
            }
        }
        return null;
    }
    //根据坐骑配置获取坐骑培养数据
    public MountSoulData GetMountSoulRespByMountCfg(int cfg_id)
    {
        // Returns training data only when the id exists in the training config table and a soul
        // for it has been received; otherwise null.
        foreach (var item in _mountSoulTpl.data)
        {
            if (item.id == cfg_id)
            {
                return getMountTrainSoulData(item.id);
            }
        }
        return null;
    }
    //获取坐骑培养数据
    public MountSoulData getMountTrainSoulData(int mountCfgId)
    {
        // Each call builds a new MountSoulData pairing the stored soul with the shared attribute
        // array. It returns null when no soul is known for this id.
        if (mountSoulDict.ContainsKey(mountCfgId))
        {
            MountSoulData retSoulData = new MountSoulData();
            retSoulData.attrs = mountSoulPublicAttribute;
            retSoulData.soul = mountSoulDict[mountCfgId];
            return retSoulData;
        }
        return null;
    }
    //是否开启坐骑培养
    public bool IsMountSoulOpen(int cfgId)
    {
        // A mount counts as open for training once the server has sent a soul for it.
        return mountSoulDict.ContainsKey(cfgId);
    }

    /// <summary>
    /// Label/value pair for one property row. The key "nothing" marks a row that is not shown.
    /// </summary>
    private class MountProperty
    {
        public string key;
        public string value;
    }
}
