/*
 * Caches the server's reward-related state and turns it into red-point markers and panel
 * refreshes. OnInit loads the config tables and subscribes handlers for sign state (13061),
 * liveness (13083), 13201, 13006 and wheel info (20019), plus two game events. OnDispose removes
 * exactly the same set, so a listener added in one must also be removed in the other. Each handler
 * stores args[1] in a field, then updates red points or an open panel. The public queries read
 * those fields and, apart from the null checks shown, expect the matching response to have arrived
 * first.
 */
using UnityEngine;
using Config;
using NetProtocol;
using PrireLin;
using PrireLin.Managers;
using System.Linq;
using Object = UnityEngine.Object;

public class RewardManager : ManagerTemplate<RewardManager>
{
    /// <summary>
    /// Latest sign-state response; stays null until 13061 arrives and is read by the sign queries
    /// below.
    /// </summary>
    PlayerSignStateResp mPSSData;
    /// <summary>
    /// Latest liveness response; stays null until 13083 arrives, and OnSceneLoaded keeps requesting
    /// it while it is null.
    /// </summary>
    PlayerLivenessDataResp mPLData;
    SignDataTbl nSignData;
    public LivenessConfigTbl nLivenessTbl;
    public SecretaryDataTbl nSecretaryTbl;
    int mCurCount;

    public ChickenInfoResp nChickenInfo;

    public RareEquipGuidecfgTbl RareItemGuidetpl;
    public MyPowerFDataTbl nMyPowerFDataTbl;
    public RandomEventContentTbl _luckytpl;
    public PlayerWybqResp nPlayerWybqResp;
    /// <summary>
    /// Set to 1 when at least one liveness reward can be claimed at the player's level, otherwise
    /// 0; only _DailyTaskReds recomputes it.
    /// </summary>
    public int DailyTaskReds = 0;
    public GetWheelInfoResp nNewBigWheelResp;
    protected override void OnInit ()
	{
		nSignData = ManagerTemplate<DataManager>.instance.GetData<SignDataTbl>(ResConfig.TPL_SIGNDATA);
        nLivenessTbl = ManagerTemplate<DataManager>.instance.GetData<LivenessConfigTbl>(ResConfig.TPL_LIVENESS);
        nMyPowerFDataTbl = ManagerTemplate<DataManager>.instance.GetData<MyPowerFDataTbl>(ResConfig.TPL_MYPOWERFDATA);
        _luckytpl = ManagerTemplate<DataManager>.instance.GetData<RandomEventContentTbl>(ResConfig.TPL_LUCKY_PLAYER);
        RareItemGuidetpl = ManagerTemplate<DataManager>.instance.GetData<RareEquipGuidecfgTbl>(ResConfig.TPL_RARE_EQUIP_GUIDE);
        // Only this table gets a logged error when it is missing; loading of the remaining tables
        // continues either way.
        if (RareItemGuidetpl == null)
        {
            DaltaVo.LogError("Error: Lost Rare Equip Guide Config File.", string.Empty);
        }
        nSecretaryTbl = ManagerTemplate<DataManager>.instance.GetData<SecretaryDataTbl>(ResConfig.TPL_SECRETARY);
        ProtocolManager.instance.AddProtocolListener(13061, _GetPlayerSign);
        ProtocolManager.instance.AddProtocolListener(13083, _GetLiveness);
        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_ENTERED", OnSceneLoaded);
        EventManager.instance.AddEventListener(ManagerTemplate<PlayerManager>.instance, "UPDATE_PLAYER_INFO", updatePlayerInfo);
        ProtocolManager.instance.AddProtocolListener(13201, GetEatFoodTime);
        ProtocolManager.instance.AddProtocolListener(13006, PlayerWyqb);
        ProtocolManager.instance.AddProtocolListener(20019, UpdateWheelInfo);
    }

    void PlayerWyqb(params object[] args)
    {
        // The payload is the second argument; a payload of another type becomes null through the
        // as cast. The power buttons are redrawn only if that panel currently exists.
        nPlayerWybqResp = args[1] as PlayerWybqResp;
        PowerPanel ppl = (PowerPanel) ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Reward/PowerPanel");
        if (ppl != null)
        {
            ppl.CreatePowBt();
        }
    }

    /// <summary>
    /// Linear search of the cached powers by id; when none matches it returns a new empty
    /// PlayerWybq instead of null, so callers always get an object.
    /// </summary>
    public PlayerWybq getPlayerWybq(int id)
    {
        for (int i = 0; i < nPlayerWybqResp.powers.Length; i++)
        {
            if (id == nPlayerWybqResp.powers[i].id)
            {
                return nPlayerWybqResp.powers[i];
            }
        }
        return new PlayerWybq();
    }

	protected override void OnDispose()
	{
        ProtocolManager.instance.RemoveProtocolListener(13061, _GetPlayerSign);
        ProtocolManager.instance.RemoveProtocolListener(13083, _GetLiveness);
        ProtocolManager.instance.RemoveProtocolListener(13201, GetEatFoodTime);
        ProtocolManager.instance.RemoveProtocolListener(13006, PlayerWyqb);
        ProtocolManager.instance.RemoveProtocolListener(20019, UpdateWheelInfo);
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_ENTERED", OnSceneLoaded);
        EventManager.instance.RemoveEventListener(ManagerTemplate<PlayerManager>.instance, "UPDATE_PLAYER_INFO", updatePlayerInfo);
    }

    private void UpdateWheelInfo(params object[] args)
    {
        nNewBigWheelResp = args[1] as GetWheelInfoResp;
    }

    private void GetEatFoodTime(params object[] args)
    {
        // Stored before both refresh calls, since UpdateShineFor_Eat reads nChickenInfo.
        nChickenInfo = args[1] as ChickenInfoResp;
        DungeonManager.instance.UpdateShineFor_RiChang();
        if (UpdateShineFor_Eat())
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/CampWar/CampWarPanel", true, "chicken", 0, null, 100);
        }
    }
    /// <summary>
    /// True only when the info exists, open_time is nonzero and the server timestamp is still
    /// before open_time; e.g. open_time 1000 with timestamp 900 gives true, while timestamp 1000
    /// gives false. The timestamp is narrowed to int before the comparison.
    /// </summary>
    public bool UpdateShineFor_Eat()
    {
        bool tmpEat = false;
        if (nChickenInfo != null && nChickenInfo.open_time != 0)
        {
            int tmpOpenT = nChickenInfo.open_time;
            int tmpToday = (int)nChickenInfo.timestamp;
            if (tmpToday < tmpOpenT)
            {
                tmpEat = true;
            }

        }
        return tmpEat;
    }

    private void updatePlayerInfo(params object[] args)
    {
        int tmpVal = 0;
        // Always pushes 0 to the FET_MISHU node, then recomputes the daily-task flag.
        RedPointEventData tmpReddata = new RedPointEventData(RedPointEventData.FuncType.FET_MISHU, tmpVal);
        RedPointManager.instance.updateFuncUnitNode((int)tmpReddata._FunctionType, tmpReddata.nData, true);
        _DailyTaskReds();
    }

    /// <summary>
    /// Leaves DailyTaskReds untouched while no liveness data is cached. Otherwise it resets the
    /// flag to 0 and stops at the first reward with status 1 whose config level is open; e.g.
    /// statuses {0,1,2} with the level open give 1. The event is dispatched whether the result is 0
    /// or 1.
    /// </summary>
    public void _DailyTaskReds()
    {
        if (mPLData == null)
        {
            return;
        }
        DailyTaskReds = 0;
        for (int i = 0; i < mPLData.reward_infos.Length; i++)
        {
            LivenessData ldata = GetLivenessData(mPLData.reward_infos[i].index);
            if (mPLData.reward_infos[i].status == 1 && PlayerManager.instance.isOpenUI(ldata.lv))
            {
                DailyTaskReds = 1;
                break;
            }
        }
        EventManager.instance.DispatchEvent(RewardManager.instance, NewVitalityNotes.VITALITY_SHOW_RED);
    }
    void OnSceneLoaded(params System.Object[] args)
    {
        // Requests liveness data on each scene entry until a response is cached; later entries
        // send nothing.
        if (mPLData == null)
        {
            ProtocolManager.instance.SendMessage(13083, new PlayerLivenessDataReq());
        }
    }

    /// <summary>
    /// Returns null when no task has that index.
    /// </summary>
    public PlayerLivenessTaskInfo getLivenessTaskInfo(int id)
    {
        for (int i = 0; i < mPLData.task_infos.Length; i++)
        {
            if (mPLData.task_infos[i].index == id)
            {
                return mPLData.task_infos[i];
            }
        }
        return null;
    }


    /// <summary>
    /// Picks the task to point the player at. Among tasks whose config level is open, it takes the
    /// smallest config no whose reward has status 1; only if none exists does a second pass apply
    /// the same rule to status 0. Example: open tasks with (no, status) (3,0), (5,1), (7,1) return
    /// no 5, while (3,0), (5,2) return no 3. Returns null when nothing qualifies.
    /// </summary>
    public LivenessData getMinLivenessTaskInfo()
    {
        if (mPLData == null || mPLData.task_infos == null || mPLData.task_infos.Length == 0)
        {
            return null;
        }
        int minNo = int.MaxValue;
        LivenessData tmpMinLd = null;
        for (int i = 0; i < mPLData.task_infos.Length; i++)
        {
            LivenessData tmpLd = GetLivenessData(mPLData.task_infos[i].index);
            if (!PlayerManager.instance.isOpenUI(tmpLd.lv))
            {
                continue;
            }
            PlayerLivenessRewardInfo info = getLivenessRewardInfo(mPLData.task_infos[i].index);
            // The reward is looked up by the task's index, so each task is expected to have a
            // reward entry with the same index.
            if (info.status == 1)
            {

                int curNo = tmpLd.no;
                if (curNo < minNo)
                {
                    minNo = curNo;
                    tmpMinLd = tmpLd;
                }
            }
        }
        if (tmpMinLd != null)
        {
            return tmpMinLd;
        }

        // Reached only when the first pass found nothing, so minNo is still int.MaxValue here.
        for (int i = 0; i < mPLData.task_infos.Length; i++)
        {
            LivenessData tmpLd = GetLivenessData(mPLData.task_infos[i].index);
            if (!PlayerManager.instance.isOpenUI(tmpLd.lv))
            {
                continue;
            }
            PlayerLivenessRewardInfo info = getLivenessRewardInfo(mPLData.task_infos[i].index);
            if (info.status == 0)
            {

                int curNo = tmpLd.no;
                if (curNo < minNo)
                {
                    minNo = curNo;
                    tmpMinLd = tmpLd;
                }
            }
        }

        return tmpMinLd;
    }

    public PlayerLivenessRewardInfo getLivenessRewardInfo(int id)
    {
        for (int i = 0; i < mPLData.reward_infos.Length; i++)
        {
            if (mPLData.reward_infos[i].index == id)
            {
                return mPLData.reward_infos[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Reads mPLData directly, so liveness data must already be cached.
    /// </summary>
    public int _GetLivenessNum()
    {
        return mPLData.liveness;
    }
    void _GetLiveness(params object[] args)
    {
        mPLData = args[1] as PlayerLivenessDataResp;

        // Counts claimable rewards (status 1); e.g. statuses {1,0,1} give 2, which is pushed to
        // both the vitality node and the daily-task red point.
        int tmpCan = 0;
        for (int i = 0; i < mPLData.reward_infos.Length; i++)
        {
            if (mPLData.reward_infos[i].status == 1)
            {
                tmpCan++;
            }
        }

        RedPointEventData tmpReddata = new RedPointEventData(RedPointEventData.FuncType.FET_VITALITY, tmpCan);
        RedPointManager.instance.updateFuncUnitNode((int)tmpReddata._FunctionType, tmpReddata.nData, true);
        RedPointManager.instance.updateRedPoint(RedPointManager.DAILY_TASK, tmpCan);

        // mPLData is assigned before this event fires, so listeners already see the new data.
        EventManager.instance.DispatchEvent(EventManager.instance, TaskNotes.UPDATE_VITALITY_INFO);
        Object byObj = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Reward/NewVitalityRewardPanel");
        if (byObj)
        {
            VitalityPanel bw = (VitalityPanel)byObj;
            bw.updateValue();
        }
    }

    /// <summary>
    /// Returns the first entry matching both type and index, or null.
    /// </summary>
    public SignTemplate getTemplate(int type, int index)
    {
        int idx = 0;
        for (int i = 0; i < nSignData.data.Count; i++)
        {
            if (nSignData.data[i].type == type)
            {
                if (nSignData.data[i].index == index)
                {
                    return nSignData.data[i];
                }
                idx++;
            }
        }
        return null;
    }
    void _GetPlayerSign(params object[] args)
    {
        mPSSData = args[1] as PlayerSignStateResp;
        // DayOfWeek numbers Sunday as 0, so Sunday becomes 7, giving Monday 1 through Sunday 7,
        // the day numbers checked against signed_days.
        int index = (int)System.DateTime.Now.DayOfWeek;
        if (index == 0)
        {
            index = 7;
        }

        // The red point is 1 when today is not signed yet; e.g. on a Wednesday (3) with
        // signed_days {1,2} it is 1.
        int tmpMp = 0;
        if (!isHasQian(index))
        {
            tmpMp = 1;
        }
        RedPointEventData tmpReddata = new RedPointEventData(RedPointEventData.FuncType.FET_WEEKTAKE, tmpMp);
        RedPointManager.instance.updateFuncUnitNode((int)tmpReddata._FunctionType, tmpReddata.nData, true);

        Object meriahObj = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Reward/WeekTakePanel");
        if (meriahObj)
        {
            WeekTakePanel mwt = (WeekTakePanel)meriahObj;
            if (mwt)
                mwt.UpdateTianData();
        }
    }

    /// <summary>
    /// Number of days signed, or 0 before any sign state has arrived.
    /// </summary>
    public int getQianDaoTianShu()
    {
        if (mPSSData == null)
        {
            return 0;
        }
        return mPSSData.signed_days.Length;
    }

    public bool isHasQian(int id)
    {
        // signed_days holds bytes, so the id is cast to byte before the LINQ Contains; mPSSData
        // must already be set.
        return mPSSData.signed_days.Contains((byte)id);
    }

    public bool isLinQuJianPin(int id)
    {
      // Same byte check, made against token_award.
      return  mPSSData.token_award.Contains((byte)id);
    }

    public LivenessData GetLivenessData(byte id)
    {
        // Matches the table row whose id equals the byte id; List.Find returns null when none
        // matches.
        return nLivenessTbl.data.Find(e => e.id == id);
    }


    /// 获取幸运转盘信息
    /// 20019
    public void GetWheelPanelInfoReq()
    {
        // The reply comes back on 20019 and is stored by UpdateWheelInfo.
        ProtocolManager.instance.SendMessage(20019, null);
    }

    /// <summary>
    /// 幸运转盘单双次抽取
    /// 20018
    /// </summary>
    public void StartWheelingReq(object body)
    {
        ProtocolManager.instance.SendMessage(20018, body);
    }


    /// <summary>
    /// 20021
    /// </summary>
    public void GetWheelingGoods()
    {
        ProtocolManager.instance.SendMessage(20021, null);
    }

    /// <summary>
    /// 20020刷新幸运转盘
    /// </summary>
    public void RefreshWheelGoods(object body)
    {
        ProtocolManager.instance.SendMessage(20020, body);
    }
}
