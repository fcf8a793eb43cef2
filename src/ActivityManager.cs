/*
 * Keeps the client-side state of several activities: online and Wi-Fi rewards, the seven-day
 * open-server activity, a kill-boss event and a personal boss map. OnInit loads the config tables,
 * works out the largest reward count and registers event and protocol listeners; OnDispose removes
 * those same listeners. The "GET_HERO_INFO" event makes GetActivityData send info requests, and
 * each response handler caches its payload, raises events, refreshes any open daily activity panel
 * and sets red points. On "SCENE_PREPARED" the Wi-Fi and online red points are checked again from
 * the cached data. Query methods and the time-text helpers then read from the cached tables and
 * responses.
 */
using PrireLin.Managers;
using Config;
using NetProtocol;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Built on ManagerTemplate and used through ActivityManager.instance; several members below read
/// state through that instance rather than through this.
/// </summary>
public class ActivityManager : ManagerTemplate<ActivityManager>
{
    #region 定义
    /// <summary>
    /// Cast to int by CalRankType, so each value is its declaration position: None is 0, RANK_POWER
    /// 1, and so on up to RANK_KILL_BOSS at 13 (RANK_LV is 8). Reordering or inserting members
    /// changes the numbers CalRankType returns.
    /// </summary>
    private enum ACTIVITYRANK
    {
        /// <summary>
        /// CalRankType returns this for any index it does not map.
        /// </summary>
        None = 0,

        RANK_POWER,				//战力排行榜
        RANK_POWER_WARRIOR,		//职业榜：战士
        RANK_POWER_MAGE,		//职业榜：法师
        RANK_POWER_TAOIST,		//职业榜：道士
        RANK_GUILD,				//行会排行榜
        RANK_CHONGLOU,			//冲楼层榜
        RANK_CLASH,				//竞技场排行榜
        RANK_LV,				//等级榜
        RANK_SKILL_EXP,			//技能经验总和榜
        RANK_MOUNT_LV,			//坐骑等级榜
        RANK_WING_LV,			//羽翼等级榜
        RANK_KILL_PLAYER,       //击杀榜
        RANK_KILL_BOSS,         //击杀BOSS总和

    }
    #endregion
    #region 变量

    //活动配置文件
    private ActivitycfgTbl                  _acttpl;

    //奖励最大数量
    private int                             maxRewardNum;

    //福利配置档
    public ActivityWelfareConfigTbl         _awctpl;

    //更新内容
    public ActivityUpdatedLabelConfigTbl    _aulctpl;

    //wifi领取奖励回复
    public WifiRewardGetResp getWifiRewardResult;

    //帖子标签配置
    public ActivityPostLabelConfigTbl       _actposttpl;

    //帖子标签详细内容配置
    public PostContentIdConfigTbl           _postcontenttpl;

    //击杀BOSS活动配置信息
    public KillSpecialBossActivityCfgTbl    nKillSpecialBossActivity;
    /// <summary>
    /// Loaded in OnInit; getKillBossRewardActivityCfg copies its rows.
    /// </summary>
    public KillSpecialBossRewardCfgTbl      nKillSpecialBossReward;

    /// <summary>
    /// Stays null until the first kill-boss response arrives in OnBossActivityInfoResp.
    /// </summary>
    public KillSpecialBossActivityInfoResp  nKillSpecialBossInfoResp;

    //在线奖励数据
    private OnlineRewardInfoResp            onlineActivityData;
    //wifi奖励数据
    public WifiRewardInfoResp               WifiActivityData;

    //最近一次是否能在线领取奖励
    public bool                             LastCanGetOnlineRewardStatus = false;
    //最近一次在线时间更新
    private float lastOnlineUpdateTime = 0;

    //七天活动数据列表
    private List<ActiveOpenServerInfo> mActivityServerDataList = new List<ActiveOpenServerInfo>();
    /// <summary>
    /// Holds one entry per type, because _OnActiveOpenServerCfgGetResp replaces any entry that has
    /// the same type.
    /// </summary>
    private List<ActiveOpenServerCfg> mActivityServerCfgList = new List<ActiveOpenServerCfg>();
    #endregion
    #region 属性

    //最大奖励数量
    public int MaxRewardNum
    {
        get
        {
            // Zero means not computed yet. If the table is missing or every rewards list is empty,
            // the value stays 0 and is recomputed on each read.
            if (maxRewardNum == 0)
            {
                CalMaxRewardNum();
            }
            return maxRewardNum;
        }
    }

    public OnlineRewardInfoResp OnlineActivityData
    {
        get
        {
            return onlineActivityData;
        }
    }

    /// <summary>
    /// Returns null when no row has the given id.
    /// </summary>
    public KillSepcialBossActivityCfg getKillBossActivityCfg(int id)
    {
        return nKillSpecialBossActivity.data.Find(e => e.id == id);
       
    }

    public List<KillSepcialBossRewardCfg> getKillBossRewardActivityCfg(int id)
    {
        // Copies every row of the reward table into a new list, so callers can change the list
        // without changing the table.
        List<KillSepcialBossRewardCfg> listData=new List<KillSepcialBossRewardCfg>();
        for (int i = 0; i < nKillSpecialBossReward.data.Count; i++)
        {
            listData.Add(nKillSpecialBossReward.data[i]);
        }
        return listData;
    }

    //是否能在线领取奖励
    public bool CanGetOnlineReward
    {
        get
        {
            // Both null checks make this safe to read before the first online reward response has
            // arrived.
            if (ActivityManager.instance.OnlineActivityData == null)
            {
                return false;
            }

            if (ActivityManager.instance.OnlineActivityData.reward == null)
            {
                return false;
            }

            foreach (OnlineRewardInfo onlinereward in ActivityManager.instance.OnlineActivityData.reward)   
            {
                // A status of 1 counts as claimable; any one such entry is enough to return true.
                if (onlinereward != null && onlinereward.status == 1)
                {
                    return true; 
                }
            }

            return false;
        }
    }
    public bool CanGetOnlineRewardByID(int id)
    {
        // Unlike CanGetOnlineReward, this reads OnlineActivityData.reward without null checks, so
        // call it only after online data has arrived.
        foreach (OnlineRewardInfo onlinereward in ActivityManager.instance.OnlineActivityData.reward)
        {
            if (onlinereward.status == 1 && onlinereward.id == id)
            {
                return true;
            }
        }

        return false;
    }
    public bool SetGetOnlineRewardByID(int id)
    {
        // Changes only the cached copy: each entry with a matching id is set to status 2, the
        // value IsGotOnlineRewardByID looks for. The method returns false in every case.
        foreach (OnlineRewardInfo onlinereward in ActivityManager.instance.OnlineActivityData.reward)
        {
            if (onlinereward.id == id)
            {
                onlinereward.status = 2; 
            }
        }

        return false;
    }
    public bool IsGotOnlineRewardByID(int id)
    {
        foreach (OnlineRewardInfo onlinereward in ActivityManager.instance.OnlineActivityData.reward)
        {
            // True only for an entry with this id whose status is 2, the value
            // SetGetOnlineRewardByID writes.
            if (onlinereward.status == 2 && onlinereward.id == id)
            {
                return true;
            }
        }
        return false;
    }
    //在线奖励指定时间倒计时
    public TimeSpan OnlineRewardCount
    {
        get
        {
            // The countdown ends at the end_time of the first reward not finished yet (status 0);
            // with none left it ends now.
            OnlineRewardInfo next = Array.Find(onlineActivityData.reward, e => e.status == 0);
            long servertime = next != null ? next.end_time : TimeManager.instance.CurServerTimeSec();
            // Both instants go through the same conversion, so the span is the gap between them.
            // For example, end_time 1000 and server time 940 give 60 seconds, and an end_time
            // already passed gives a negative span.
            DateTime importTime = TimeManager.GetTime(servertime.ToString());

            servertime = TimeManager.instance.CurServerTimeSec();
            DateTime nowTime = TimeManager.GetTime(servertime.ToString());

            TimeSpan diffTime = importTime - nowTime;

            return diffTime;
        }
    }
    #endregion
    protected override void OnInit()
    {
        // Each table comes from DataManager under its ResConfig key; the kill-boss tables are not
        // null-checked here.
        nKillSpecialBossActivity = DataManager.instance.GetData<KillSpecialBossActivityCfgTbl>(ResConfig.TPL_KILLACTIVITY);
        nKillSpecialBossReward = DataManager.instance.GetData<KillSpecialBossRewardCfgTbl>(ResConfig.TPL_KILLREWARDACTIVITY);
        _acttpl = DataManager.instance.GetData<ActivitycfgTbl>(ResConfig.TPL_ACTIVITY);

        // A missing table is only logged and OnInit carries on; CalMaxRewardNum allows for a null
        // _acttpl.
        if (_acttpl == null)
        {
            ErrorLogManager.instance.SendErrorLog("Error: Lost Activity Config File.");
        }

        _awctpl = DataManager.instance.GetData<ActivityWelfareConfigTbl>(ResConfig.TPL_DAILY_ACTIVITY_3);
        if (_awctpl == null)
        {
            ErrorLogManager.instance.SendErrorLog("Error: Lost ActivitycfgTbl Config File.");
        }

        _aulctpl = DataManager.instance.GetData<ActivityUpdatedLabelConfigTbl>(ResConfig.TPL_DAILY_ACTIVITY_UPDATED_CONTENT);
        if (_aulctpl == null)
        {
            ErrorLogManager.instance.SendErrorLog("Error: Lost ActivityUpdatedLabelConfigTbl Config File.");
        }

        // These two are not checked here; GetDetailContentByID allows for a null _postcontenttpl.
        _actposttpl = DataManager.instance.GetData<ActivityPostLabelConfigTbl>(ResConfig.TPL_ACT_POST_CONFIG);
        _postcontenttpl = DataManager.instance.GetData<PostContentIdConfigTbl>(ResConfig.TPL_POST_CONTENT_CONFIG);

        // Runs once at init, so the MaxRewardNum getter usually just returns the stored value.
        CalMaxRewardNum();

        // "GET_HERO_INFO" starts the requests in GetActivityData; "SCENE_PREPARED" only
        // re-evaluates red points from cached data.
        EventManager.instance.AddEventListener(EventManager.instance, "GET_HERO_INFO", GetActivityData);
        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_PREPARED", OnSceneEntered);

        //七天活动
        ProtocolManager.instance.AddProtocolListener((int)ProtoGS.GSProtoType.GS_PROTO_ACTIVITY_CONGIF_GET_RESP, _OnActiveOpenServerCfgGetResp);
        // The config response and the full data response each fill one of the two seven-day lists;
        // the update response patches a single data entry.
        ProtocolManager.instance.AddProtocolListener((int)ProtoGS.GSProtoType.GS_PROTO_ACTIVITY_DATA_GET_RESP, _OnActiveOpenServerDataGetResp);
        ProtocolManager.instance.AddProtocolListener((int)ProtoGS.GSProtoType.GS_PROTO_ACTIVITY_DATA_UPDATE_RESP, _OnActiveOpenServerDataUpdateResp);

        //wifi
        ProtocolManager.instance.AddProtocolListener((int)ProtoGS.GSProtoType.GS_PROTO_CASTLE_WIFI_REWARD_GET_SUC_RESP, _OnGetWifiRewardSucResp);
        // Online reward info is registered with the Wi-Fi group; these three handlers act only
        // when args[0] is 0.
        ProtocolManager.instance.AddProtocolListener((int)ProtoGS.GSProtoType.GS_PROTO_CASTLE_ONLINE_REWARD_INFO_RESP, _OnOnlineRewardInfoResp);
        ProtocolManager.instance.AddProtocolListener((int)ProtoGS.GSProtoType.GS_PROTO_CASTLE_WIFI_REWARD_INFO_RESP, _OnWifiRewardInfoResp);

        //王者争霸BOSS
        ProtocolManager.instance.AddProtocolListener((int)ProtoGS.GSProtoType.GS_PROTO_KILLBOSS_ACTIVITY_RESP, OnBossActivityInfoResp);


        //个人boss开启
        ProtocolManager.instance.AddProtocolListener((int)ProtoGS.GSProtoType.GS_PROTO_ONEPERSON_FB_SPECIAL_RESP, OnBossHomeStateChange);
    }

    //boss之家活动状态修改
    private void OnBossHomeStateChange(params object[] args)
    {
        // The response payload is args[1], as in the other protocol handlers.
        BossMapStateResp resp = args[1] as BossMapStateResp;

        //0:未开启  1:已参加但未领取奖励  2:已参加且已领取奖励
        if (resp.state == 0)
        {
            // State 0 clears the "FB_BOSS_HOME" red point; state 1 and every other value set it to
            // 1.
            RedPointManager.instance.updateRedPoint("FB_BOSS_HOME", 0);
        }
        else if (resp.state == 1)
        {
            RedPointManager.instance.updateRedPoint("FB_BOSS_HOME", 1);
        }
        else
        {
            RedPointManager.instance.updateRedPoint("FB_BOSS_HOME", 1);
        }
    }
    protected override void OnDispose()
    {
        // Each listener added in OnInit is removed here with the same handler, so none stays
        // registered after dispose.
        ProtocolManager.instance.RemoveProtocolListener((int)ProtoGS.GSProtoType.GS_PROTO_ONEPERSON_FB_SPECIAL_RESP, OnBossHomeStateChange);

        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_HERO_INFO", GetActivityData);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtoGS.GSProtoType.GS_PROTO_ACTIVITY_CONGIF_GET_RESP, _OnActiveOpenServerCfgGetResp);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtoGS.GSProtoType.GS_PROTO_ACTIVITY_DATA_GET_RESP, _OnActiveOpenServerDataGetResp);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtoGS.GSProtoType.GS_PROTO_ACTIVITY_DATA_UPDATE_RESP, _OnActiveOpenServerDataUpdateResp);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtoGS.GSProtoType.GS_PROTO_CASTLE_WIFI_REWARD_GET_SUC_RESP, _OnGetWifiRewardSucResp);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtoGS.GSProtoType.GS_PROTO_CASTLE_ONLINE_REWARD_INFO_RESP, _OnOnlineRewardInfoResp);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtoGS.GSProtoType.GS_PROTO_CASTLE_WIFI_REWARD_INFO_RESP, _OnWifiRewardInfoResp);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtoGS.GSProtoType.GS_PROTO_KILLBOSS_ACTIVITY_RESP, OnBossActivityInfoResp);
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_PREPARED", OnSceneEntered);
    }

    private void OnBossActivityInfoResp(params object[] args)
    {
        // The response is stored for other readers before the red point is worked out from it.
        nKillSpecialBossInfoResp = args[1] as KillSpecialBossActivityInfoResp;
        long servertime = TimeManager.instance.CurServerTimeSec();
        int type = 0;
        // The node is set to 1 only when is_die is nonzero and server time is in [start_time,
        // end_time). With start 100 and end 200, time 150 gives 1, while time 200 gives 0.
        if (nKillSpecialBossInfoResp.is_die != 0)
        {
            if (servertime >= nKillSpecialBossInfoResp.start_time && servertime < nKillSpecialBossInfoResp.end_time)
            {
                type = 1;
            }
        }
        RedPointManager.instance.updateFuncUnitNode((int)FunctionUnitCfg.FUNCTION_TYPE.TYPE_BOSSACTIVITY,
                                                    type);
    }

    //获取活动数据
    void GetActivityData(params object[] args)
    {
        // The seven-day requests have their own function check inside ReqSevenActivityServerData;
        // the Wi-Fi and online info requests are sent only if the player owns those functions.
        ReqSevenActivityServerData();
        //检测是否可以领取WIFI奖励
        if (PlayerManager.instance.CheckOwnFunction(FunctionUnitCfg.FUNCTION_TYPE.TYPE_WIFI_REWARD))
        {
            ProtocolManager.instance.SendMessage((int)ProtoGS.GSProtoType.GS_PROTO_CASTLE_WIFI_REWARD_INFO_REQ);
        }

        //检测是否可以领取在线奖励
        if (PlayerManager.instance.CheckOwnFunction(FunctionUnitCfg.FUNCTION_TYPE.TYPE_ONLINE_REWARD))
        {
            ProtocolManager.instance.SendMessage((int)ProtoGS.GSProtoType.GS_PROTO_CASTLE_ONLINE_REWARD_INFO_REQ);
        }
    }

    //请求7天活动服务器数据
    public void ReqSevenActivityServerData()
    {
        if (PlayerManager.instance.CheckOwnFunction(FunctionUnitCfg.FUNCTION_TYPE.TYPE_SEVEN_DAY_ACTIVITY))
        {
            // Sends one config request for each type 1 to 7, then one data request. Responses
            // arrive separately, and the config handler replaces entries by type, so calling this
            // again does not duplicate them.
            for (int i = 1; i <= 7; i++)
            {
                ActiveOpenServerCfgGetReq _req = new ActiveOpenServerCfgGetReq();
                _req.type = i;
                ProtocolManager.instance.SendMessage((int)ProtoGS.GSProtoType.GS_PROTO_ACTIVITY_CONGIF_GET_REQ, _req);
            }
            ProtocolManager.instance.SendMessage((int)ProtoGS.GSProtoType.GS_PROTO_ACTIVITY_DATA_GET_REQ);
        }
    }
    #region 在线活动回调
    void _OnOnlineRewardInfoResp(params object[] args)
    {
        // A nonzero args[0] skips the response and keeps the previously cached data.
        if ((int)args[0] == 0)
        {
            // The arrival time is saved so getCurLocalOnlineTime can add the seconds elapsed since
            // this response to the server's times.
            lastOnlineUpdateTime = Time.realtimeSinceStartup;
            OnlineRewardInfoResp _resp = args[1] as OnlineRewardInfoResp;
            onlineActivityData = _resp;
            // Listeners hear about new data before the red points and the panel are refreshed
            // below.
            EventManager.instance.DispatchEvent(ActivityManager.instance, "ACTIVITY_ONLINE_REWARD_UPDATE");

            CheckOnlineGetRewardStatus();

            // The panel lookup returns null when the daily activity panel is not open, and the
            // refresh is then skipped.
            Panel _panel = UIManager.instance.getPanel("UI/Prefab/DailyActivity/DailyActivityPanel");
            if(_panel != null)
            {
                _panel.UpdatePart<OnlineAwardsView>();
            }

            UpdateShineFor_ZXJL();
        } 
    }

    public void UpdateShineFor_ZXJL()
    {
        if (onlineActivityData != null)
        {
            int my_canGetReward_ZXJL = 0;
            // The break stops at the first claimable entry, so the red point value is always 0 or
            // 1, never a count.
            for (int i = 0; i < onlineActivityData.reward.Length; i++)
            {
                if (onlineActivityData.reward[i].status == 1)
                {
                    my_canGetReward_ZXJL += 1;
                    break;
                }
            }
            RedPointManager.instance.updateRedPoint("DD_ONLINE_REWARD", my_canGetReward_ZXJL);
        }
    }

    //检查是否可以领取奖励
    public void CheckOnlineGetRewardStatus()
    {
        if (OnlineActivityData != null)
        {
            // Saves the result for other readers; the red point below is set from the same check.
            LastCanGetOnlineRewardStatus = CanGetOnlineReward;
            if (CanGetOnlineReward)
            {
                RedPointManager.instance.updateRedPoint("ONLINE_REWARD", 1);
            }
            else
            {
                RedPointManager.instance.updateRedPoint("ONLINE_REWARD", 0);
            }
        }
    }
    #endregion

    #region wifi活动回调
    //检查是否可以领取wifi奖励
    public void CheckWiFiGetRewardStatus()
    {
        // The red point depends only on whether the reward array has entries, not on any status
        // field.
        if (WifiActivityData != null && WifiActivityData.reward != null && WifiActivityData.reward.Length > 0)
        {
            RedPointManager.instance.updateRedPoint("WIFI_REWARD", 1);
        }
        else
        {
            RedPointManager.instance.updateRedPoint("WIFI_REWARD", 0);
        }
    }

    void _OnWifiRewardInfoResp(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            WifiRewardInfoResp _resp = args[1] as WifiRewardInfoResp;
            WifiActivityData = _resp;

            CheckWiFiGetRewardStatus();
            // The daily activity panel is refreshed only when it is open.
            DailyActivityView _view = (DailyActivityView)UIManager.instance.getPanel("UI/Prefab/DailyActivity/DailyActivityPanel");
            if (_view)
            {
                _view.UpdatePart<WifiAwardsView>();
            }

            UpdateShineFor_WiFi();
        }   
    }

    public void UpdateShineFor_WiFi()
    {
        if (WifiActivityData != null)
        {
            //wifi领取
            int my_canGetReward_WIFI = 0;

            //WIFI领取按钮闪烁
            if (WifiActivityData.status == 0 && SDKManager.instance.SDKWifi.IsWifi)
            {
                my_canGetReward_WIFI += 1;
            }

            RedPointManager.instance.updateRedPoint("DD_WIFI", my_canGetReward_WIFI);
        }
    }

    void _OnGetWifiRewardSucResp(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            // Only the result is stored and the panel refreshed; no red point is changed here.
            getWifiRewardResult = args[1] as WifiRewardGetResp;
            DailyActivityView _view = (DailyActivityView)UIManager.instance.getPanel("UI/Prefab/DailyActivity/DailyActivityPanel");
            if (_view)
            {
                _view.UpdatePart<WifiAwardsView>();
            }
        }
    }
    #endregion

    #region 七天活动 回调
    void _OnActiveOpenServerDataGetResp(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            ActiveOpenServerDataGetResp _resp = args[1] as ActiveOpenServerDataGetResp;

            // The field now points to a new list, so a list obtained earlier from
            // ActivityServerInfoList no longer receives updates.
            mActivityServerDataList = new List<ActiveOpenServerInfo>(_resp.data);

            EventManager.instance.DispatchEvent(ActivityManager.instance, "ACTIVITY_SEVEN_DAYS_SERVER_INFO_UPDATE");
        }
    }

    void _OnActiveOpenServerDataUpdateResp(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            ActiveOpenServerDataUpdateResp _resp = args[1] as ActiveOpenServerDataUpdateResp;

            ActiveOpenServerInfo _updatedata = _resp.data;

            // Remove then Add moves the updated entry to the end of the list, and list order
            // matters for GetCurActivityServerInfo. No event is dispatched here, unlike the full
            // data response.
            int _index = mActivityServerDataList.FindIndex(e => e.type == _updatedata.type);

            if (_index != -1)
            {
                mActivityServerDataList.RemoveAt(_index);

                mActivityServerDataList.Add(_updatedata);
            }
            else
            {
                mActivityServerDataList.Add(_updatedata);
            }
        }
    }

    void _OnActiveOpenServerCfgGetResp(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            ActiveOpenServerCfgGetResp _resp = args[1] as ActiveOpenServerCfgGetResp;

            ActiveOpenServerCfg _servercfg = _resp.data;

            // Same replace-by-type step as the data update: one entry per type, and a replaced
            // entry moves to the end.
            int _index = mActivityServerCfgList.FindIndex(e => e.type == _servercfg.type);

            if (_index != -1)
            {
                mActivityServerCfgList.RemoveAt(_index);

                mActivityServerCfgList.Add(_servercfg);
            }
            else
            {
                mActivityServerCfgList.Add(_servercfg);
            }
        }
    }
    #endregion

    public Activitycfg GetActivityDataByName(string activityname)
    {
        // Returns the first row with this exact name, or null if none matches.
        return _acttpl.data.Find(r => (r.name == activityname));
    }

    public Activitycfg GetActivityDataByDay(int day)
    {
        // Matches the config id against the day number; returns null if no row has that id.
        return _acttpl.data.Find(r => (r.id == day));
    }

    public ActiveOpenServerInfo GetActivityServerInfoByDay(int day)
    {
        // A day number is matched against the entry's type; returns null if no entry has it.
        return ActivityServerInfoList.Find(e => e.type == day);
    }

    public ActiveOpenServerInfo GetCurActivityServerInfo()
    {
        // Falls back to type 1 when no entry has status 2. Otherwise the last status-2 entry in
        // list order wins: statuses 2, 2, 1 for types 1, 2, 3 give type 2. The result is null if
        // that type is not in the list.
        int type = 1;
        foreach (ActiveOpenServerInfo e in ActivityServerInfoList)
        {
            if (e.status == 2)
            {
                type = e.type;
            }
        }

        return GetActivityServerInfoByDay(type);
    }


    /// <summary>
    /// 7天活动服务器数据列表
    /// </summary>
    public List<ActiveOpenServerInfo> ActivityServerInfoList
    {
        get
        {
            return mActivityServerDataList;
        }
    }

    /// <summary>
    /// 7天活动 服务器配置列表
    /// </summary>
    public List<ActiveOpenServerCfg> ActivityServerCfgList
    {
        get
        {
            return mActivityServerCfgList;
        }
    }

    //对应不同的排行榜类型(RANK_TYPE)
    public int CalRankType(int index)
    {
        // Indexes 1 to 7 map to ranking types, for example 1 gives RANK_LV, which is 8. Any other
        // index returns 0.
        int type = 0;
        switch (index)
        {
            case 1:
                type = (int)ACTIVITYRANK.RANK_LV;
                break;
            case 2:
                type = (int)ACTIVITYRANK.RANK_SKILL_EXP;
                break;
            case 3:
                type = (int)ACTIVITYRANK.RANK_CLASH;
                break;
            case 4:
                type = (int)ACTIVITYRANK.RANK_MOUNT_LV;
                break;
            case 5:
                type = (int)ACTIVITYRANK.RANK_CHONGLOU;
                break;
            case 6:
                type = (int)ACTIVITYRANK.RANK_WING_LV;
                break;
            case 7:
                type = (int)ACTIVITYRANK.RANK_POWER;
                break;
        }
        return type;
    }

    //奖励最大数量
    int CalMaxRewardNum()
    {
        // maxRewardNum only grows here, ending as the largest rewards count over all rows.
        if (_acttpl != null)
        {
            foreach (Activitycfg cfg in _acttpl.data)
            {
                if (cfg.rewards.Count > maxRewardNum)
                {
                    maxRewardNum = cfg.rewards.Count;
                }
            }
        }
        return maxRewardNum;
    }

    //对应时分
    string GetDateForActivity_Day(ActivityWelfareConfig cfg, int allTime,int todayweekdays=1,bool isWeek=false)
    {
        string re = string.Empty;

        // allTime is minutes since midnight. Times are stored as HHMM, so 1930 becomes 19*60+30 =
        // 1170. Walking backwards leaves lastindex at the lowest slot opening after now, or at 0
        // if none does.
        int lastindex = 0;
        for (int i = cfg.time.Count - 1; i >= 0; i--)
        {
            int openHour = (cfg.time[i].openTime / 100) * 60 + (cfg.time[i].openTime % 100);
            int endHour = (cfg.time[i].endTime / 100) * 60 + (cfg.time[i].endTime % 100);
            // Returns empty text while any slot is open, meaning no countdown is shown.
            if (openHour <= allTime && endHour > allTime)
            {
                //开启中
                re = string.Empty;
                return re;
            }
            if (allTime < openHour)
            {
                //当天未开启
                lastindex = i;
            }
        }

        int lastOpenHour = (cfg.time[lastindex].openTime / 100) * 60 + (cfg.time[lastindex].openTime % 100);
        // The gap in minutes until that slot opens. At 60 or more, whole hours are shown (150
        // gives "2小时后开始"); from 1 to 59 it is shown in minutes; zero or less means no slot is left
        // today.
        int jisuancha = lastOpenHour - allTime;
        if (jisuancha / 60 >= 1)
        {
            re = "[66ff00]" + (jisuancha / 60).ToString() + "小时后开始[-]";
        }
        else if (jisuancha > 0)
        {
            re = "[66ff00]" + jisuancha.ToString() + "分钟后开始[-]";
        }
        else if (jisuancha <= 0)
        {
            if (!isWeek)
            {
                // On the daily path the text names tomorrow's first slot, time[0]; for example
                // 2000 gives "明日 20:00开启".
                re = "[66ff00]明日 ";
                int nextopentime = cfg.time[0].openTime;
                string times = (nextopentime / 100).ToString();
                string minutes = (nextopentime % 100).ToString();
                if (minutes == "0") minutes = "00";
                re = re + times + ":" + minutes + "开启[-]";
            }
            else
            {
                int index = 0;
                // With dates listed in ascending order, this picks the first listed weekday after
                // today and wraps to index 0 when none is later. For example, dates 2, 4, 6 with
                // today 6 give index 0, shown as 周二.
                for (int i = cfg.date.Count - 1; i >= 0; i--)
                {
                    if (todayweekdays < cfg.date[i])
                    {
                        index = i;
                    }
                }

                if (cfg.date[index] == 1)
                {
                    re = "[66ff00]" + "周一 ";
                }
                else if (cfg.date[index] == 2)
                {
                    re = "[66ff00]" + "周二 ";
                }
                else if (cfg.date[index] == 3)
                {
                    re = "[66ff00]" + "周三 ";
                }
                else if (cfg.date[index] == 4)
                {
                    re = "[66ff00]" + "周四 ";
                }
                else if (cfg.date[index] == 5)
                {
                    re = "[66ff00]" + "周五 ";
                }
                else if (cfg.date[index] == 6)
                {
                    re = "[66ff00]" + "周六 ";
                }
                else if (cfg.date[index] == 7)
                {
                    re = "[66ff00]" + "周七 ";
                }

                int nextopentime = cfg.time[0].openTime;
                string times = (nextopentime / 100).ToString();
                string minutes = (nextopentime % 100).ToString();
                if (minutes == "0") minutes = "00";
                re = re + times + ":" + minutes + "开启[-]";
                return re;
            }
        }

        // A slot with open and end both 0000 yields empty text on the daily path; the weekly path
        // has already returned above.
        if (lastOpenHour == 0)
        {
            int noendtime = (cfg.time[lastindex].endTime / 100) * 60 + (cfg.time[lastindex].endTime % 100);
            if (noendtime == 0)
            {
                re = string.Empty;
            }
        }
        return re;
    }

    //福利活动对应时间
    public string GetDateForActivity(ActivityWelfareConfig cfg)
    {
        string re = string.Empty;
        // A null config yields empty text.
        if (cfg != null)
        {
            long servertime = TimeManager.instance.CurServerTimeSec();
            DateTime time = TimeManager.GetTime(servertime.ToString());

            int year = time.Year;
            int month = time.Month;
            int day = time.Day;
            int h = time.TimeOfDay.Hours;
            int m = time.TimeOfDay.Minutes;
            int allTime = h * 60 + m;

            // A nonzero first date means the list holds weekdays, 1 to 7; compare
            // CalculateWeekday's result against them.
            if (cfg.date[0] != 0)
            {
                //大于0代表周几
                int weekday = TimeManager.instance.CalculateWeekday(year, month, day);

                for (int i = 0; i < cfg.date.Count; i++)
                {
                    // When today is a listed day, the slot logic in GetDateForActivity_Day decides
                    // the text.
                    if (cfg.date[i] == weekday)
                    {
                        //今天是开启日期
                        re = GetDateForActivity_Day(cfg, allTime, weekday,true);
                        return re;
                    }
                }

                int index = 0;
                // Today is not listed, so this shows the next listed weekday after today, wrapping
                // to the first, at time[0]'s opening time. For example, dates 1 and 3 with today 5
                // give "周一".
                for (int i = cfg.date.Count - 1; i >= 0; i--)
                {
                    if (weekday < cfg.date[i])
                    {
                        index = i;
                    }
                }

                if (cfg.date[index] == 1)
                {
                    re = "[66ff00]" + "周一 ";
                }
                else if (cfg.date[index] == 2)
                {
                    re = "[66ff00]" + "周二 ";
                }
                else if (cfg.date[index] == 3)
                {
                    re = "[66ff00]" + "周三 ";
                }
                else if (cfg.date[index] == 4)
                {
                    re = "[66ff00]" + "周四 ";
                }
                else if (cfg.date[index] == 5)
                {
                    re = "[66ff00]" + "周五 ";
                }
                else if (cfg.date[index] == 6)
                {
                    re = "[66ff00]" + "周六 ";
                }
                else if (cfg.date[index] == 7)
                {
                    re = "[66ff00]" + "周七 ";
                }
                int nextopentime = cfg.time[0].openTime;
                string times = (nextopentime / 100).ToString();
                string minutes = (nextopentime % 100).ToString();
                if (minutes == "0") minutes = "00";
                re = re + times + ":" + minutes + "开启[-]";
            }
            else
            {
                //全为0，天天开启
                re = GetDateForActivity_Day(cfg, allTime);
            }  
        }
        return re;
    }

    //获取当前在线时长(s)
    public int getCurLocalOnlineTime()
    {
        // Server-reported seconds plus local seconds since that response. For example, times 600,
        // a response at realtime 100 and now at 130 give 630. Needs OnlineActivityData to be
        // non-null.
        return ActivityManager.instance.OnlineActivityData.times + (int)Time.realtimeSinceStartup - (int)lastOnlineUpdateTime;
    }

    //获取距离下一个奖励领取需要的时间
    public string getNextOnlineRewardTime()
    {
        List<OnlineAwardCfg> cfgList = NewActivityManager.instance.OnlineAwardsList;
        // Returns the time left until the first configured award whose time is above the current
        // online seconds. If the list is in ascending order, that is the nearest one; for example,
        // 300, 900 and 1800 with 630 seconds online give 270 seconds. Returns empty when every
        // award time has been reached.
        for (int i = 0; i < cfgList.Count; i++)
        {
            OnlineAwardCfg cfg = cfgList[i];
            if (cfg.time > ActivityManager.instance.getCurLocalOnlineTime())
            {
                return TimeManager.instance.TimeFormat_Short(cfg.time - ActivityManager.instance.getCurLocalOnlineTime());
            }
        }
        return string.Empty;
    }

    void OnSceneEntered(params object[] args)
    {
        // Only re-evaluates red points from cached data; no requests are sent.
        CheckWiFiGetRewardStatus();
        CheckOnlineGetRewardStatus();
    }

    //根据ID获取内容的描述
    public PostContentIdConfig GetDetailContentByID(int id)
    {
        if(_postcontenttpl != null)
        {
            // Linear search; returns the first row with this contentId, or null if the table is
            // missing or has no match.
            for (int i = 0;i < _postcontenttpl.data.Count;i++)
            {
                if(_postcontenttpl.data[i].contentId == id)
                {
                    return _postcontenttpl.data[i];
                }
            }
        }
        return null;
    }
}
