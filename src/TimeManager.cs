/*
 * Keeps a client estimate of server time by sending a heartbeat and anchoring each response's
 * server timestamp to the local clock, and uses the same round trip to measure ping and to flag a
 * client clock that runs faster than the server's. TimeManager is ticked by the engine after
 * OnInit registers it. Each tick it samples frame time, and while the socket is connected it
 * periodically compares the last-packet time with timeout limits to close the socket or show a
 * bad-ping state. The rest is time conversion and duration formatting helpers, plus
 * TaskTargetData, which splits a task target config's client string into a target id and a scene
 * id.
 */
using System;
using System.Xml.Serialization;

using PrireLin.Managers;
using PrireLin;
using PrireLin.Interfaces;
using System.Collections.Generic;
using PrireLin.Common;
using NetProtocol;
using Sfs2X.Util;
using UnityEngine;
public class TaskTargetData
{
    public int targetID;
    public int sceneId;
    /// <summary>
    /// Which fields get filled depends on info.type; any type not listed leaves targetID and
    /// sceneId at 0. int.Parse throws on text that isn't a number.
    /// </summary>
    public TaskTargetData(Config.TaskTarget info)
    {
        switch (info.type)
        {
            case 1:
            case 2:
            case 3:
                // Types 1 to 3 hold only a scene id in the client string.
                sceneId = int.Parse(info.client);
                break;
            case 4:
            case 22:
                // Braces and commas all act as separators, so "{101,2001}" gives ["101", "2001"],
                // which becomes targetID 101 and sceneId 2001.
                string[] keyStrs = info.client.Split(new char[] {'{', '}', ','}, StringSplitOptions.RemoveEmptyEntries);
                // A single value is taken as the target with scene 0 and logged. An empty split
                // result makes keyStrs[0] throw.
                if (keyStrs.Length < 2)
                {
                    targetID = int.Parse(keyStrs[0]);
                    sceneId = 0;
                    DaltaVo.LogError("TaskTargetData Resolve Fail:" + info.client, String.Empty);
                }
                else
                {
                    targetID = int.Parse(keyStrs[0]);
                    sceneId = int.Parse(keyStrs[1]);
                }
                break;
        }
    }
}
public class TimeManager : ManagerTemplate<TimeManager>, ITickObject
{
    public static int HeartBeatTime = 100;
    public long CurPackageInTime = 0L;
    public long CurPackageOutTime = 0L;
    /// <summary>
    /// Packet codes recorded with the in and out times; they appear only in the timeout and network
    /// error reports, flattened by getStrEx.
    /// </summary>
    public List<long> CurPackageInCode = new List<long>();
    public List<long> CurPackageOutCode = new List<long>();

    public string nExData = "";
    private int _loginTime;

    // 开机时的系统时间
    private int _systemTimeAtStartup;

    // 心跳
    HeartBeatDurationAction hearBeatAction;

    // 过载的解决方案
    private int index = 0;
    /// <summary>
    /// Holds per-tick frame deltas until 100 are collected. Update then turns them into
    /// avgDeltaTime.
    /// </summary>
    List<float> deltaTimeList = new List<float>();
    private float avgDeltaTime = 0;
    /// <summary>
    /// Returns 1/30 of a second until Update has computed its first average.
    /// </summary>
    public float AVG_DELTA_TIME
    {
        get
        {
            if (avgDeltaTime == 0)
                return 1f / 30;
            return avgDeltaTime;
        }
    }

    // 加速挂机
    void CheckSpeedUp(float gap)
    {
        // gap is local elapsed milliseconds minus server elapsed milliseconds between two
        // heartbeat responses, so it grows when the local clock runs ahead of the server.
        historyGap.Add((int)gap);
        if (gap > 2000)
            speedUpCount++;
        else
            speedUpCount = 0;

        // This fires only after more than six gaps over 2000 ms in a row and more than 20 recorded
        // gaps. speedUpCount is not reset here, so each further large gap fires it again.
        if (speedUpCount > 6 && historyGap.Count > 20)
        {
            ClientFpsReq req = new ClientFpsReq();
            req.fps = 100;
            // In the Windows editor the fps request is not sent, but the report still goes out.
            if (Application.platform != RuntimePlatform.WindowsEditor)
            {
                PrireLin.Managers.ProtocolManager.instance.SendMessage((int)ProtocolID.ClientFpsReq_Code, req);
            }
            string gapStr = string.Empty;
            foreach(int i in historyGap)
            {
                gapStr += i.ToString() +",";
            }
            HttpUtil.ReportError("FSP Error!!!!!!!!!!!!!! cur gap: " + gapStr);
        }
    }
    /// <summary>
    /// Gaps are appended on every response after the first and are written into the report string.
    /// </summary>
    List<int> historyGap = new List<int>();
    int speedUpCount = 0;

    /// <summary>
    /// Server time in milliseconds from the last heartbeat response. Zero means no response yet,
    /// which makes OnHeartBeatResp skip the speed check.
    /// </summary>
    private long LastSyncServerTime = 0;
    private long LastSyncLocalTime;

    private long LastSyncReqLocalTime;

    /// <summary>
    /// Round-trip time in DateTime ticks. PingStandard is ticks per second, so ticks * 1000 /
    /// PingStandard gives milliseconds.
    /// </summary>
    private long PingStamp;
    private long PingStandard = (long)System.Math.Pow(10,7);
    /// <summary>
    /// True while the ping display is in a warning state (yellow or red). OnHeartBeatResp
    /// dispatches only when the new state differs from this value.
    /// </summary>
    public bool lastpingstatus = false;
    private float LastSyncRealTime;

    #region Public API

    /// <summary>
    /// Adds engine real time to the offset stored by SetSystemTime. If SetSystemTime(1000) runs at
    /// realtime 40, the offset is 960 and systemTime reads 1015 at realtime 55.
    /// </summary>
    public int systemTime
    {
        get { return _systemTimeAtStartup + (int)Time.realtimeSinceStartup; }
    }
    public int realTimeSinceLogin
    {
        get { return (int)Time.realtimeSinceStartup - _loginTime; }
    }

    /// <summary>
    /// Both limits are in seconds and are compared with CurLocalTimeSec() - CurPackageInTime in
    /// Update.
    /// </summary>
    private int timeOutSeconds = 30;
    private int pingOutSeconds = 10;
    public int TimeOutSeconds
    {
        get{
            return timeOutSeconds;
        }
        set{
            timeOutSeconds = value;
        }
    }

    /// <summary>
    /// OnInit appends local seconds to the leading "0", so this holds a concatenated string, not a
    /// sum. It is only used in the timeout report.
    /// </summary>
    private string BeginGameTime = "0";

    /// <summary>
    /// The heartbeat action must be created before HeartBeat() is called, since HeartBeat sends
    /// nothing while hearBeatAction is null.
    /// </summary>
    protected override void OnInit()
    {
		BeginGameTime += CurLocalTimeSec();
        ProtocolManager.instance.AddProtocolListener((int)ProtocolID.HeartBeat_Code, new EventListener(OnHeartBeatResp));

        hearBeatAction = new HeartBeatDurationAction();
        ZALMERIOBaseEngine.AddTickObject(hearBeatAction);

        ZALMERIOBaseEngine.AddTickObject(instance);
        HeartBeat();
    }

    /// <summary>
    /// Joins the values after a leading "-": [5, 7] gives "--5-7", and an empty list gives "-".
    /// </summary>
    public string getStrEx(List<long> da)
    {
        string result = "-";
        for (int i = 0; i < da.Count; i++)
        {
            result = result + "-" + da[i]; 
        }

        return result;
    }

    /// <summary>
    /// Runs once per engine tick. It first updates the frame-time average, then, only while the
    /// socket is connected, runs the timeout checks.
    /// </summary>
    public void Update()
    {
        // On the call where 100 samples are present, the average is computed and the list is
        // cleared without adding that call's own delta.
        if(deltaTimeList.Count >= 100)
        {
            float total = 0;
            for(int i=0;i<deltaTimeList.Count;i++)
            {
                total += deltaTimeList[i];
            }

            avgDeltaTime = total / deltaTimeList.Count * 1f;
            deltaTimeList.Clear();
        }
        else
        {
            deltaTimeList.Add(Time.deltaTime);
        }


        if(!SocketManager.instance.IsConnected)
            return;
        // Post-increment compares the old value, so the checks run on every 101st connected tick.
        // While disconnected the counter does not advance.
        if(index++ == 100)
        {
            index = 0;
            // CurPackageInTime is compared with whole local seconds from CurLocalTimeSec, so it
            // must be kept in those units. After 30 silent seconds by default, the disconnect
            // panel is shown, a report is sent and the socket is closed.
            if (CurLocalTimeSec() - CurPackageInTime > TimeOutSeconds)
            {
                string skey = ManagerTemplate<UIManager>.instance.getCurPlanes();

                if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo() != null)
                {
                    skey += "sceneId" + ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneId;;
                }

                EventManager.instance.DispatchEvent(SocketManager.instance, "DISCONNECT_SHOW_PANEL", ClosePanel.CloseType.Timeout);
				HttpUtil.instance.ErrorReport("ConnectTimeOut!!!!!!!!" + 
                    "curTime:" + CurLocalTimeSec() + "_____lastOutTime:" + CurPackageOutTime + "_____lastOutCode:" + getStrEx(CurPackageOutCode) + 
                    "_____lastInTime:" + CurPackageInTime + "_____lastInCode:" + getStrEx(CurPackageInCode) + "curGameTime" + BeginGameTime +
                    skey + "ex" + nExData);
                SocketManager.instance.Close();
            }
            // Past 10 silent seconds, the device network state decides the outcome: no network
            // closes the socket, otherwise only a red ping is shown. When both limits are
            // exceeded, both blocks run in the same pass.
            if (CurLocalTimeSec() - CurPackageInTime > pingOutSeconds)
            {
                if (!ManagerTemplate<SDKManager>.instance.SDKWifi.IsNetworkConnecting())
                {
                    Debug.LogError("#####################WiFi is not Connecting");
                    EventManager.instance.DispatchEvent(SocketManager.instance, "DISCONNECT_SHOW_PANEL", ClosePanel.CloseType.NetWorkClose);
                    HttpUtil.instance.ErrorReport("WIFI Disconnect!!!!!" + "curTime:" + System.DateTime.Now.Ticks + "_____lastOutTime:" + CurPackageOutTime + "_____lastOutCode:" + getStrEx(CurPackageOutCode) + "_____lastInTime:" + CurPackageInTime + "_____lastInCode:" + getStrEx(CurPackageInCode));
                    SocketManager.instance.Close();
                }
                else
                {
                    {
                        // A fixed 1000 shown in red. Setting lastpingstatus to true means the next
                        // response with ping at or below 100 ms flips it back and dispatches the
                        // white text.
                        string pingText = "[ff0000]Ping:1000[-]";
                        string pingSprite = "ZJM_AN_77";
                        lastpingstatus = true;
                        EventManager.instance.DispatchEvent(instance,"PING_STATUS_CHANGE",pingText,pingSprite);
                    }

                }
            }
        }
    }

    protected override void OnDispose()
    {
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolID.HeartBeat_Code, new EventListener(OnHeartBeatResp));

        ZALMERIOBaseEngine.RemoveTickObject(instance);
        ZALMERIOBaseEngine.RemoveTickObject(hearBeatAction);
        hearBeatAction = null;
    }

    private void OnHeartBeatResp(params object[] args)
    {
        // The response object is expected at index 1 of the listener arguments.
        HeartBeatResp heartBeatResp = args[1] as HeartBeatResp;

        if (LastSyncServerTime != 0)
            CheckSpeedUp((Time.realtimeSinceStartup - LastSyncRealTime) * 1000 - (heartBeatResp.timestamp - LastSyncServerTime));
        
        LastSyncServerTime = heartBeatResp.timestamp;
        LastSyncLocalTime = System.DateTime.Now.Ticks;
        LastSyncRealTime = Time.realtimeSinceStartup;
        // The gap between the last HeartBeat send and this response. This assumes the response
        // answers the most recent request.
        PingStamp = LastSyncLocalTime - LastSyncReqLocalTime;
        // For example, 1,500,000 ticks * 1000 / 10^7 = 150 ms, which lands in the yellow 101–300
        // band. Above 300 is red, and 100 or less keeps the white text.
        long pingTime = PingStamp * 1000 / PingStandard;

        bool plus = false;
        string text = "[FFFFFF]Ping:" + pingTime + "[-]";
        string st = "ZJM_AN_76";
        if (pingTime <= 100)
        {
            plus = false;
        }
        else if (pingTime > 100 && pingTime <= 300)
        {
            plus = true;
            text = "[FFFF00]Ping:" + pingTime + "[-]";
            st = "ZJM_AN_76";
        }
        else
        {
            plus = true;
            text = "[ff0000]Ping:" + pingTime + "[-]";
            st = "ZJM_AN_77";
        }
        if(lastpingstatus != plus)
        {   
            lastpingstatus = plus;
            EventManager.instance.DispatchEvent(instance,"PING_STATUS_CHANGE",text,st);
        }
    }

    /// <summary>
    /// Estimates server time in milliseconds: the last server stamp plus local ticks elapsed since
    /// then, divided by 10,000 ticks per millisecond.
    /// </summary>
    public long CurServerTime()
    {
        return LastSyncServerTime + (System.DateTime.Now.Ticks - LastSyncLocalTime) / 10000;
    }
    /// <summary>
    /// True once more than 10,000 ms (10 s) have passed since the last heartbeat response or
    /// RestDelayTime call.
    /// </summary>
    public bool IsLostConnect() {
        return (System.DateTime.Now.Ticks - LastSyncLocalTime) / 10000 > 10000;
    }

    /// <summary>
    /// Each part is truncated to whole seconds on its own. With LastSyncServerTime 5500 ms and 2.7
    /// s elapsed, this gives 5 + 2 = 7, while CurServerTime gives 8200.
    /// </summary>
    public long CurServerTimeSec()
    {
        return LastSyncServerTime / 1000 + (System.DateTime.Now.Ticks - LastSyncLocalTime) / 10000000;
    }

    /// <summary>
    /// Whole seconds counted from DateTime's tick origin in local time. This is the unit Update
    /// compares against CurPackageInTime.
    /// </summary>
    public long CurLocalTimeSec()
    {
        return System.DateTime.Now.Ticks / 10000000;
    }

    // Send heart beat message to server
    public void HeartBeat()
    {
        // The send time is stored first so that OnHeartBeatResp can compute the round trip. After
        // OnDispose clears the action, calls do nothing.
        if (hearBeatAction != null)
        {
            LastSyncReqLocalTime = System.DateTime.Now.Ticks;
            ProtocolManager.instance.SendMessage((int)ProtocolID.HeartBeat_Code);
        }
    }

    /// <summary>
    /// Stores an offset rather than the value, so systemTime keeps advancing with engine real time.
    /// </summary>
    public void SetSystemTime(int systemTime)
    {
        _systemTimeAtStartup = systemTime - (int)Time.realtimeSinceStartup;
    }

    public void SetLoginTime()
    {
        _loginTime = (int)Time.realtimeSinceStartup;
    }
    /// <summary>
    /// 转化为unix时间。如果给的参数不是1970开始的秒时间，将会造成转换错误
    /// </summary>
    public double TranslateTimeStamp(long stamp)
    {
        double timestamp;
        DateTime dateTime = System.DateTime.Now;
        TimeSpan ts2 = new System.TimeSpan(621355968000000000L);
        // The current Unix time in seconds, as the summary describes, with a fractional part. The
        // result is stamp minus this value, so a future stamp gives a positive number of seconds
        // remaining.
        timestamp = (dateTime.ToUniversalTime().Ticks - ts2.Ticks) / 10000000.0;
        return stamp - timestamp;
    }

    public double CurrentTimeStamp
    {
        get
        {
            double timestamp;
            DateTime dateTime = System.DateTime.Now;
            TimeSpan ts2 = new System.TimeSpan(621355968000000000L);
            timestamp = (dateTime.ToUniversalTime().Ticks - ts2.Ticks) / 10000000.0;
            return timestamp;
        }
    }

    public DateTime CurrentTime()
    {
        return System.DateTime.Now;
    }

    /// <summary>
    /// Appending seven zeros multiplies the seconds by 10^7, turning them into ticks that are added
    /// to the epoch start converted to local time. A non-numeric string makes long.Parse throw.
    /// </summary>
    public static DateTime GetTime(string timeStamp)
    {
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        return dtStart.Add(toNow);
    }

    /// <summary>
    /// 获取当前服务器时间的时、分、秒
    /// </summary>
    public void GetTimeFormat(out int hour, out int min, out int second)
    {
        // Uses estimated server seconds, converted to the device's local time of day.
        long time = CurServerTimeSec();
        DateTime dt = GetTime(time.ToString());
        hour = dt.TimeOfDay.Hours;
        min = dt.TimeOfDay.Minutes;
        second = dt.TimeOfDay.Seconds;
    }

    /// <summary>
    /// Only the "day" key is handled; any other key returns an empty string.
    /// </summary>
    public string getTimeEx(string keyName)
    {
        long time = CurServerTimeSec();
        DateTime dt = GetTime(time.ToString());
        if(keyName == "day")
            return dt.Day.ToString();
        return string.Empty;
    }

    /// <summary>   
    /// 时间戳转为C#格式时间(时间以2030 类似的这种格式传入)
    /// </summary>  
    /// <param name="time">Unix时间戳格式</param>   
    /// <returns>C#格式时间</returns>   
    public string GetDateByFormat(long time,string format = "MM月dd HH:mm")
    {
        // The start time is fixed eight hours after the epoch, so the output uses that offset
        // whatever the device time zone is. time is in seconds.
        DateTime dateTimeStart = DateTime.Parse("1970-1-1 8:00:00");
        DateTime dateTime = dateTimeStart.AddSeconds(time);
        return dateTime.ToString(format);
    }

    public string GetDateMD(long time)
    {
        return GetDateByFormat(time,"MM月dd日");
    }

    //格式化时间 
    public string TimeFormat(double time,out string dayStr)
    {
        // Localized units come from OTManager by key. Once a larger unit has been added, each
        // smaller unit is written even when it is zero: 3605 gives hour 1, minute 0, second 5.
        // Zero gives an empty string, and dayStr carries only the day part.
        int H;
        int M;
        int S;
        string addStr = string.Empty;
        H = (int)(time / 3600);
        M = (int)((time - H * 3600) / 60);
        S = (int)((time - H * 3600) % 60);
        // Days are whole 24 h blocks. H is then reduced to 0–23, so 90000 s gives 1 day and 1 hour
        // in the same string.
        int heji = H / 24;
        H = H % 24;
        if(heji > 0)
        {
            addStr = OTManager.instance.GetOT("COMMON_DAY", new string[] { heji.ToString() });
        }
        dayStr = addStr;
        if (addStr != string.Empty || H > 0)
        {
            addStr += OTManager.instance.GetOT("COMMON_HOUR", new string[] { H.ToString() });
        }
        if (addStr != string.Empty || M > 0)
        {
            addStr += OTManager.instance.GetOT("COMMON_MIN", new string[] { M.ToString() });
        }

        if (addStr != string.Empty || S > 0)
        {
            addStr += OTManager.instance.GetOT("COMMON_SECOND", new string[] { S.ToString() });
        }
        return addStr;
    }

    /// <summary>
    /// Shows only the largest unit when there is at least a day or an hour, returning early: 90000
    /// gives "1天" and 7260 gives "2小时". Otherwise minutes and seconds are shown: 125 gives "2分5秒"
    /// and 0 gives "".
    /// </summary>
    public string TimeFormat_Short(int time)
    {
        int H;
        int M;
        int S;
        string addStr = string.Empty;
        H = time / 3600;
        M = (time - H * 3600) / 60;
        S = (time - H * 3600) % 60;
        int heji = H / 24;

        if (heji > 0)
        {
            addStr = heji.ToString() + "天";
            return addStr;
        }
            
        if (addStr != string.Empty || H > 0)
        {
            addStr = addStr + H.ToString() + "小时";
            return addStr;
        }
            
        if (addStr != string.Empty || M > 0)
        {
            addStr = addStr + M.ToString() + "分";
        }

        if (addStr != string.Empty || S > 0)
        {
            addStr = addStr + S.ToString() + "秒";
        }
        return addStr;
    }


    /// <summary>
    /// Writes two-digit colon-separated fields starting from the first nonzero unit: 3725 gives
    /// "01:02:05", 65 gives "01:05" and 0 gives "". Days become a leading field once hours wrap at
    /// 24.
    /// </summary>
    public string TimeFormatColonShort(int time)
    {
        int H;
        int M;
        int S;
        string addStr = string.Empty;
        H = time / 3600;
        M = (time - H * 3600) / 60;
        S = time - H * 3600 - M * 60;
        int heji = H / 24;
        H = H % 24;
        

        if (heji > 0)
        {
            if(heji.ToString().Length > 1)
                addStr = heji.ToString() + ":";
            else
                addStr = "0" + heji.ToString() + ":";
        }
            
        if (addStr != string.Empty || H > 0)
        {
            if(H.ToString().Length > 1)
                addStr = addStr + H.ToString() + ":";
            else
                addStr = addStr + "0" + H.ToString() + ":";
        }
            
        if (addStr != string.Empty || M > 0)
        {
            if(M.ToString().Length > 1)
                addStr = addStr + M.ToString() + ":";
            else
                addStr = addStr + "0" + M.ToString() + ":";
        }


        if (addStr != string.Empty || S > 0)
        {
            if (S.ToString().Length > 1)
                addStr = addStr + S.ToString();
            else
                addStr = addStr + "0" + S.ToString();
        }
        if (addStr.EndsWith(":"))
            return addStr.Substring(0, addStr.Length - 1);
        else
            return addStr;
    }

    /// <summary>
    /// Same unit chain as TimeFormat but with fixed Chinese unit text, so it needs no manager
    /// instance: 90000 gives "1天1小时0分0秒".
    /// </summary>
    public static string TimeFormatFullShow(int time)
    {
        int H;
        int M;
        int S;
        string addStr = string.Empty;
        H = time / 3600;
        M = (time - H * 3600) / 60;
        S = (time - H * 3600) % 60;
        int heji = H / 24;
        H = H % 24;
        if (heji > 0)
        {
            addStr = heji.ToString() + "天";
        }
        if (addStr != string.Empty || H > 0)
        {
            addStr = addStr + H.ToString() + "小时";
        }
            
        if (addStr != string.Empty || M > 0)
        {
            addStr = addStr + M.ToString() + "分";
        }

        if (addStr != string.Empty || S > 0)
        {
            addStr = addStr + S.ToString() + "秒";
        }
        return addStr;
    }
    //格式化时间 
    public static string TimeFormat_Full(double time)
    {
        // Always writes three fields, and hours are not wrapped at 24: 90000 gives "25:00:00" and
        // 65 gives "00:01:05".
        int H;
        int M;
        int S;
        String addStr = String.Empty;
        H = (int)(time / 3600);
        M = (int)((time - H * 3600) / 60);
        S = (int)((time - H * 3600) % 60);
        if (H.ToString().Length < 2)
        {
            addStr = addStr + "0" + H.ToString() + ":";
        }
        else
        {
            addStr = addStr + H.ToString() + ":";
        }
        if (M.ToString().Length < 2)
        {
            addStr = addStr + "0" + M.ToString() + ":";
        }
        else
        {
            addStr = addStr + M.ToString() + ":";
        }

        if (S.ToString().Length < 2)
        {
            addStr = addStr + "0" + S.ToString();
        }
        else
        {
            addStr += S.ToString();
        }
        return addStr;
    }
    
    /// <summary>
    /// time is in milliseconds. GetDateBySec is the variant that takes seconds and multiplies them
    /// by 1000.
    /// </summary>
    public static string GetDate(long time,bool allcontent = false,string ymdFormat = null,string hmsFormat = null)
    {
        return GetDateByMS(time,allcontent,ymdFormat,hmsFormat);
    }

    public static string GetDateBySec(long time, bool allcontent = false, string ymdFormat = null, string hmsFormat = null)
    {
        return GetDateByMS(time * 1000, allcontent, ymdFormat, hmsFormat);
    }
    // 00:00 - 23:59
    public static string GetDateByMS(long time, bool allcontent = false,string ymdFormat = null,string hmsFormat = null)
    {
        DateTime dateTimeStart = DateTime.Parse("1970-1-1 8:00:00");
        DateTime dateTime = dateTimeStart.AddMilliseconds(time);
        DateTime dateTimeStart2 = DateTime.Parse("1970-1-1 8:00:00");
        // now is the current UTC time shifted by the same fixed eight hours as dateTime, so the
        // two are compared in one offset.
        DateTime now = dateTimeStart2.AddTicks(DateTime.UtcNow.Ticks - new DateTime(1970, 1, 1).Ticks);
        if(ymdFormat == null)
        {
            ymdFormat = "MM月dd日";   
        }

        if(hmsFormat == null)
        {
            hmsFormat = "HH:mm";   
        }

        // Only the day-of-month field is compared. When it differs, or allcontent is set, the date
        // part is prepended to the time.
        if(dateTime.Day != now.Day || allcontent)
            return dateTime.ToString(ymdFormat + " " + hmsFormat);
        else
            return dateTime.ToString(hmsFormat);
    }

    /// <summary>
    /// 当前服务器时间(毫秒)
    /// </summary>
    internal long GetCurMoveTime()
    {
        // Returns the same millisecond estimate as CurServerTime.
        return this.CurServerTime();
    }

    /// <summary>
    /// 转成时:分:秒
    /// </summary>
    public string GetTimeFormat(long times)
    {
        // Hours are not wrapped at 24, so 3725 gives "01:02:05" and 90000 gives "25:00:00".
        // GetText pads values below 10 with a zero.
        int minute = (int)times / 60;
        int hour = minute / 60;
        minute %= 60;
        int second = (int)times % 60;
        return GetText(hour) + ":" + GetText(minute) + ":" + GetText(second);
    }

    private string GetText(int value)
    {
        if (value >= 10)
        {
            return value.ToString();
        }
        return "0" + value;
    }

    //参数单位是秒
    public static string RemainTimeToFormat(long timeTemp)
    {
        // Negative input returns zero minutes and seconds. Hours are shown only when nonzero: 3725
        // gives "01时02分05秒" and 125 gives "02分05秒".
        if (timeTemp < 0)
        {
            return "00分00秒";
        }

        long second = timeTemp % 60;
        long minute = (timeTemp / 60) % 60;
        long hour = timeTemp / 3600;
        string secondStr = string.Empty;
        string minuteStr = string.Empty;
        string hourStr = string.Empty;

        if (second < 10)
            secondStr = "0";

        secondStr += second.ToString();

        if (minute < 10)
            minuteStr = "0";
        minuteStr += minute.ToString();

        if (hour < 10)
            hourStr = "0";
        hourStr += hour.ToString();

        string str = (hour > 0 ? hourStr + "时" : string.Empty) + minuteStr + "分" + secondStr + "秒";
        return str;
    }

    //单位秒，会显示超过24小时
    public static string FormatTime(long timeTemp,bool exceptZero = false)
    {
        // Unlike RemainTimeToFormat, the hour field is always written and grows past 24: 90000
        // gives "25时00分00秒".
        if (timeTemp < 0)
        {
            return "00分00秒";
        }
        long second = timeTemp % 60;
        long minute = (timeTemp / 60) % 60;
        long hour = timeTemp / 3600;
        string secondStr = string.Empty;
        string minuteStr = string.Empty;
        string hourStr = string.Empty;

        if (second < 10)
            secondStr = "0";
        secondStr += second.ToString();
        if (minute < 10)
            minuteStr = "0";
        minuteStr += minute.ToString();
        if (hour < 10)
            hourStr = "0";
        hourStr += hour.ToString();

        string str = string.Empty;
        str = hourStr + "时" + minuteStr + "分" + secondStr + "秒";
        return str;
    }
    public int CalculateWeekday(int year, int month, int day)
    {
        // January and February are counted as months 13 and 14 of the previous year, so the 3 *
        // (month + 1) / 5 term works the same across the year boundary.
        if (month == 1)
        {
            month = 13;
            year--;
        }
        else if (month == 2)
        {
            month = 14;
            year--;
        }
        // Integer division throughout. The % 7 + 1 gives a value from 1 to 7, with 1 for Monday
        // through 7 for Sunday.
        int week = (day + 2 * month + 3 * (month + 1) / 5 + year + year / 4 - year / 100 + year / 400) % 7 + 1;
        return week;
    }

    /// <summary>
    /// Moves the sync anchor to now without a new server stamp. CurServerTime then restarts its
    /// elapsed count from LastSyncServerTime, and IsLostConnect reads false for the next 10
    /// seconds.
    /// </summary>
    public void RestDelayTime()
    {
        LastSyncLocalTime = System.DateTime.Now.Ticks;
    }
    #endregion
}
