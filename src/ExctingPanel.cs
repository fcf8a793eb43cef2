/*
 * Drives the daily-activity panel. On enable it recomputes open state and time labels for six
 * activities from the current time and config. A group of toggles each shows or hides a cloned
 * sub-view. Awake wires toggle change events to Show methods and binds red-point keys to toggle
 * hints, and setting a toggle's value from code, as _FunPanel and the mediator do, goes through
 * the same handlers. ChickenInfo stores mCanEat for ShowChickenPanel, and window times from config
 * are HHMM integers compared as minutes of the day.
 */
using UnityEngine;
using System;
using PrireLin.Managers;
using Config;

public class ExctingPanel : Panel
{
    public UILabel startime_monster;
    public UILabel nIng_monster;

    public UILabel startime_chicken;
    public UILabel nIng_chicken;

    public UILabel startime_lucky;
    public UILabel nIng_lucky;

    public UILabel startime_bossSerarch;
    public UILabel nIng_bossSerarch;

    public UILabel startime_worldboss;
    public UILabel nIng_worldboss;
    public UILabel times_worldboss;

    public UILabel startime_kingOfPk;
    public UILabel nIng_kingOfPk;


    public ClonePrefab clone_chicken;
    public ClonePrefab clone_boss;
    public ClonePrefab clone_monster;
    public ClonePrefab clone_skybox;
    public ClonePrefab clone_lucky;
    public ClonePrefab clone_worldboss;
    public ClonePrefab clone_bossSearch;
    public ClonePrefab clone_kingOfPk;

    /// <summary>
    /// Written by ChickenInfo on every enable and handed to the chicken view when its toggle is
    /// selected; false before the first enable.
    /// </summary>
    private bool mCanEat = false;

    public UIScrollView nScrollView;
    public UIToggle nSkyBoxTog;
    public UIToggle nBossTog;
    public UIToggle nMosterTog;
    public UIToggle nChickenTog;
    public UIToggle nLuckyTog;
    public UIToggle nWorldBossTog;
    public UIToggle nBossSearchTog;
    public UIToggle nKingOfPkTog;

    public GameObject nSkyBoxImg;
    public GameObject nBossImg;
    public GameObject nMosterImg;
    public GameObject nChickenImg;
    public GameObject nLuckyImg;
    public GameObject nWorldBossImg;
    public GameObject nBossSearchImg;
    public GameObject nKingOfPkImg;

    public UILabel nSkyBoxTitle;
    public UILabel nBossTitle;
    public UILabel nMosterTitle;
    public UILabel nChickenTitle;
    public UILabel nLuckyTitle;
    public UILabel nWorldBossTitle;
    public UILabel nBossSearchTitle;
    public UILabel nKingOfPkTitle;

    /// <summary>
    /// Cached config: wbcfg is set by WorldBossInfo, _luckytpl by LuckyInfo and ast by OnEnable.
    /// The time helpers read these fields directly.
    /// </summary>
    CfgWorldBossPanelInfo wbcfg;
    RandomEventContentTbl _luckytpl;
    ActiveSceneTemplate ast;
    /// <summary>
    /// Recomputes state each time the panel is enabled, so labels show the state at that moment and
    /// do not tick while open. ast is loaded first because KingOfPkInfo reads it through OpenTime.
    /// </summary>
    void OnEnable()
    {
        ast = ManagerTemplate<DungeonManager>.instance.GetSceneOpenTimeTemplate(HomeScenceType.KING_OF_PK);
        MonsterInfo();
        ChickenInfo();
        LuckyInfo();
        WorldBossInfo();
        BossSearchInfo();
        KingOfPkInfo();
        UpdateAllShine();
    }
    /// <summary>
    /// Each bound Show method runs whenever its toggle changes, whether by a click or by code
    /// setting value. Red-point keys are bound to the hint on each toggle's UIButton.
    /// </summary>
    void Awake()
    {
        EventDelegate.Add(nSkyBoxTog.onChange, ShowSkyBoxPanel);
        EventDelegate.Add(nMosterTog.onChange, ShowMonsterAttackPanel);
        EventDelegate.Add(nChickenTog.onChange, ShowChickenPanel);
        EventDelegate.Add(nLuckyTog.onChange, ShowLuckyPlayerPanel);
        EventDelegate.Add(nWorldBossTog.onChange, ShowWorldBossPanel);
        EventDelegate.Add(nBossSearchTog.onChange, ShowBossSearchPanel);
        EventDelegate.Add(nKingOfPkTog.onChange, ShowKingOfPkPanel);

        ManagerTemplate<RedPointManager>.instance.bindView("GWGC_RICHANG", nMosterTog.GetComponent<UIButton>().hint);

        ManagerTemplate<RedPointManager>.instance.bindView("SJBS_RICHANG", nWorldBossTog.GetComponent<UIButton>().hint);

        ManagerTemplate<RedPointManager>.instance.bindView("BSZJ_RICHANG", nBossTog.GetComponent<UIButton>().hint);
        ManagerTemplate<RedPointManager>.instance.bindView("CHIJI_RICHANG", nChickenTog.GetComponent<UIButton>().hint);

        ManagerTemplate<RedPointManager>.instance.bindView("CHIJI_RICHANG", nKingOfPkTog.GetComponent<UIButton>().hint);

    }
    void UpdateAllShine()
    {
        ManagerTemplate<DungeonManager>.instance.UpdateShineFor_RiChang();
    }
    /// <summary>
    /// Pattern shared by the Show methods: when the toggle is on, the clone is activated and its
    /// view refreshed. When it is off, the clone is only hidden.
    /// </summary>
    public void ShowBossSearchPanel()
    {
        if (nBossSearchTog.value)
        {
            clone_bossSearch.SetActive(true);
            ((BossSearchView)clone_bossSearch.instance).setInfo();
        }
        else
            clone_bossSearch.SetActive(false);
    }
    /// <summary>
    /// Passes the label built by KingOfPkInfo, so it shows the time computed at the last enable.
    /// </summary>
    public void ShowKingOfPkPanel()
    {
        if (nKingOfPkTog.value)
        {
            clone_kingOfPk.SetActive(true);
            ((KingOfPkView)clone_kingOfPk.instance).setInfo(startime_kingOfPk.text);
        }
        else
            clone_kingOfPk.SetActive(false);
    }
    public void ShowSkyBoxPanel()
    {
        if (nSkyBoxTog.value)
        {
            clone_skybox.SetActive(true);
            ((SkyBoxView)clone_skybox.instance).setInfo();
        }
        else
            clone_skybox.SetActive(false);
    }
    /// <summary>
    /// mCanEat comes from the last ChickenInfo run, and EatChickenView only applies it on its first
    /// SetInfo.
    /// </summary>
    public void ShowChickenPanel()
    {
        if (nChickenTog.value)
        {
            clone_chicken.SetActive(true);
            ((EatChickenView)clone_chicken.instance).SetInfo(mCanEat);
        }
        else
            clone_chicken.SetActive(false);
    }

    public void ShowMonsterAttackPanel()
    {
        if (nMosterTog.value)
        {
            clone_monster.SetActive(true);
            ((MonsterAttackView)clone_monster.instance).SetInfo();
        }
        else
            clone_monster.SetActive(false);
    }
    public void ShowLuckyPlayerPanel()
    {
        if (nLuckyTog.value)
        {
            clone_lucky.SetActive(true);
            ((LuckyPlayer)clone_lucky.instance).setInfo();
        }
        else
            clone_lucky.SetActive(false);
    }
    public void ShowWorldBossPanel()
    {
        if (nWorldBossTog.value)
        {
            clone_worldboss.SetActive(true);
            ((WorldBossView)clone_worldboss.instance).setInfo();
        }
        else
            clone_worldboss.SetActive(false);
    }
    /// <summary>
    /// Each Info method follows one scheme. When the activity is open, the image shows, the title
    /// gets its gradient, the status turns green and the gray effect is removed.
    /// </summary>
    void BossSearchInfo()
    {
        bool nIsOpen = ManagerTemplate<PlayerManager>.instance.CheckOwnFunction(49);
        nBossSearchImg.gameObject.SetActive(nIsOpen);
        nBossSearchTitle.applyGradient = nIsOpen;
        if (nIsOpen)
            nIng_bossSerarch.text = "[20ff00]已开启[-]";
        else
            nIng_bossSerarch.text = "未开启";

        nBossSearchTog.gameObject.GetComponentInChildren<GrayItem>().playGray(!nIsOpen);
    }
    void KingOfPkInfo()
    {
        // Open only while the server-reported pk stage equals 1.
        bool nIsOpen = ManagerTemplate<DungeonManager>.instance.pkSceneStageResp.stage == 1;
        nKingOfPkImg.gameObject.SetActive(nIsOpen);
        nKingOfPkTitle.applyGradient = nIsOpen;
        if (nIsOpen)
        {
            nIng_kingOfPk.text = "[20ff00]已开启[-]";
        }
        else
            nIng_kingOfPk.text = "未开启";
        // The label comes from OpenTime, which depends on ast loaded in OnEnable.
        startime_kingOfPk.text = OpenTime();
        nKingOfPkTog.gameObject.GetComponentInChildren<GrayItem>().playGray(!nIsOpen);
    }
    /// <summary>
    /// Returns the open window if the current time falls inside one. Otherwise returns the window
    /// at NearTimeIndex, which starts at 0. Returns an empty string when ast is null.
    /// </summary>
    string OpenTime()
    {
        string _time = string.Empty;
        if (ast != null)
        {
            long time = ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
            DateTime date = TimeManager.GetTime(time.ToString());
            int year = date.Year;
            int month = date.Month;
            int day = date.Day;
            int hour = date.TimeOfDay.Hours;
            int minute = date.TimeOfDay.Minutes;
            int second = date.TimeOfDay.Seconds;
            // Minutes of the day from server time; for example, 20:15 gives 1215.
            int sectime = hour * 60 + minute;
            int NearTimeIndex = 0;
            // Scans windows from last to first. A window containing now returns at once; otherwise
            // NearTimeIndex ends as the lowest index whose start is still ahead. With windows
            // 10:00-11:00 and 20:00-21:00 at 15:00, it picks index 1. At 22:00 nothing is ahead,
            // so index 0 stays.
            for (int i = ast.time.Count - 1; i >= 0; i--)
            {
                int starttimes = ast.time[i].openTime / 100 * 60 + ast.time[i].openTime % 100;
                int endtimes = ast.time[i].closeTime / 100 * 60 + ast.time[i].closeTime % 100;
                if (starttimes <= sectime && endtimes > sectime)
                {
                    _time = ControlTime(ast.time[i].openTime, ast.time[i].closeTime, true);
                    return _time;
                }
                else if (sectime < starttimes)
                {
                    NearTimeIndex = i;
                }
            }
            _time = ControlTime(ast.time[NearTimeIndex].openTime, ast.time[NearTimeIndex].closeTime, false);
            return _time;
        }
        return _time;
    }
    /// <summary>
    /// Splits HHMM integers by 100 and colours the range green when open, light gray otherwise.
    /// Only a part equal to zero is padded, so 1230 and 1400 give 12:30~14:00, and 2000 and 0 give
    /// 20:00~00:00.
    /// </summary>
    string ControlTime(int open_time, int end_time, bool isopen)
    {
        string starttime = string.Empty;
        string color = "[E7E7E7]";
        if (isopen)
            color = "[00ff00]";
        string hour_1, min_1, hour_2, min_2;

        hour_1 = (open_time / 100).ToString();
        min_1 = (open_time % 100).ToString();
        hour_2 = (end_time / 100).ToString();
        min_2 = (end_time % 100).ToString();
        if (hour_1 == "0")
            hour_1 = "00";
        if (min_1 == "0")
            min_1 = "00";
        if (hour_2 == "0")
            hour_2 = "00";
        if (min_2 == "0")
            min_2 = "00";

        starttime = color + hour_1 + ":" + min_1 + "~" + hour_2 + ":" + min_2 + "[-]";
        return starttime;
    }
    public void MonsterInfo()
    {

        int starthour, startmin;
        // Each out value is printed separately through _getTimeStr, and both labels use the same
        // values whether the activity is open or not.
        ManagerTemplate<DungeonManager>.instance.GetOpenBossHomeTime(HomeScenceType.MOSTER, out starthour, out startmin);
        bool nIsOpen = ManagerTemplate<DungeonManager>.instance.IsOpenBossHome(HomeScenceType.MOSTER);
        nMosterImg.gameObject.SetActive(nIsOpen);
        nMosterTitle.applyGradient = nIsOpen;
        if (nIsOpen)
        {
            nIng_monster.text = "[20ff00]已开启[-]";
            startime_monster.text = "[20ff00]" + _getTimeStr(starthour) + "-" + _getTimeStr(startmin) + "[-]";
        }
        else
        {
            nIng_monster.text = "未开启";
            startime_monster.text = _getTimeStr(starthour) + "-" + _getTimeStr(startmin);
        }
        nMosterTog.gameObject.GetComponentInChildren<GrayItem>().playGray(!nIsOpen);
    }

    /// <summary>
    /// Uses hard-coded windows 12:00-14:00 and 18:00-20:00 in seconds of the day, with exclusive
    /// bounds. Inside a window the activity counts as open only when server time minus
    /// nChickenInfo.timestamp exceeds 7260. Otherwise the other window is shown.
    /// </summary>
    public void ChickenInfo()
    {

        int count = 0;
        string[] times = { "12:00-14:00", "18:00-20:00" };
        int hour = 0, minute = 0, second = 0;
        ManagerTemplate<TimeManager>.instance.GetTimeFormat(out hour, out minute, out second);
        // For example, 13:05:30 gives 47130.
        int time = hour * 3600 + minute * 60 + second;
        int reckontime_1 = 12 * 3600;
        int reckontime_2 = 14 * 3600;
        int reckontime_3 = 18 * 3600;
        int reckontime4 = 20 * 3600;
        bool isopen = false;
        startime_chicken.text = "";
        if (time > reckontime_1 && time < reckontime_2)
        {
            if (ManagerTemplate<TimeManager>.instance.CurServerTimeSec() - ManagerTemplate<RewardManager>.instance.nChickenInfo.timestamp > 7260)
            {
                isopen = true;
                startime_chicken.text = "[20ff00]" + times[0] + "[-]";
            }
            else
                startime_chicken.text = times[1];
        }
        else if (time > reckontime_3 && time < reckontime4)
        {
            if (ManagerTemplate<TimeManager>.instance.CurServerTimeSec() - ManagerTemplate<RewardManager>.instance.nChickenInfo.timestamp > 7260)
            {
                isopen = true;
                startime_chicken.text = "[20ff00]" + times[1] + "[-]";
            }
            else
                startime_chicken.text = times[0];
        }
        else if (time > reckontime_2 && time < reckontime_3)
        {
            // Between the two windows, the evening one is shown.
            startime_chicken.text = times[1];
        }
        else
        {
            // Reached before 12:00, after 20:00, or exactly on a boundary second such as 12:00:00.
            // It shows the first window in green while the activity stays closed.
            startime_chicken.text = "[20ff00]" + times[0] + "[-]";
        }
        if (!isopen)
            nIng_chicken.text = "未开启";
        else
            nIng_chicken.text = "[20ff00]已开启[-]";
        // Stored for ShowChickenPanel, which passes it to the chicken view.
        mCanEat = isopen;
        nChickenImg.gameObject.SetActive(isopen);
        nChickenTitle.applyGradient = isopen;

        nChickenTog.gameObject.GetComponentInChildren<GrayItem>().playGray(!isopen);
    }

    void LuckyInfo()
    {
        // Without the template, nothing on the lucky entry is updated and it keeps its previous
        // labels.
        _luckytpl = ManagerTemplate<RewardManager>.instance._luckytpl;
        if (_luckytpl == null)
            return;
        int starttime, endtime;
        GetLuckyTime(out starttime, out endtime);

        nLuckyImg.gameObject.SetActive(IsOpenLucky());
        nLuckyTitle.applyGradient = IsOpenLucky();
        if (IsOpenLucky())
        {
            nIng_lucky.text = "[20ff00]已开启[-]";
            startime_lucky.text = "[20ff00]" + _getTimeStr(starttime) + "-" + _getTimeStr(endtime) + "[-]";
        }
        else
        {
            nIng_lucky.text = "[ff0000]未开启[-]";
            startime_lucky.text = _getTimeStr(starttime) + "-" + _getTimeStr(endtime);
        }
        nLuckyTog.gameObject.GetComponentInChildren<GrayItem>().playGray(!IsOpenLucky());
    }
    void WorldBossInfo()
    {
        // Only the first world boss config row is used; its startChance is shown in brackets.
        wbcfg = ManagerTemplate<DungeonManager>.instance.nWorldBossPanelTbl.data[0];
        if (wbcfg == null)
            return;
        times_worldboss.text = "(" + wbcfg.startChance + ")";
        int starttime, endtime;
        GetWorldBossTime(out starttime, out endtime);

        nWorldBossImg.gameObject.SetActive(IsOpenWorldBoss());
        nWorldBossTitle.applyGradient = IsOpenWorldBoss();
        if (IsOpenWorldBoss())
        {
            nIng_worldboss.text = "[20ff00]已开启[-]";
            startime_worldboss.text = "[20ff00]" + _getTimeStr(starttime) + "-" + _getTimeStr(endtime) + "[-]";
            // The open result is also recorded on DungeonManager, not only on the labels.
            ManagerTemplate<DungeonManager>.instance.isWorldBossOpened = true;
        }
        else
        {
            nIng_worldboss.text = "未开启";
            startime_worldboss.text = _getTimeStr(starttime) + "-" + _getTimeStr(endtime);
            ManagerTemplate<DungeonManager>.instance.isWorldBossOpened = false;
        }
        nWorldBossTog.gameObject.GetComponentInChildren<GrayItem>().playGray(!IsOpenWorldBoss());
    }
    /// <summary>
    /// Same two-part formatting as the other views, so 1170 gives "19:30", but negative input gives
    /// the three-part "00:00:00".
    /// </summary>
    public string _getTimeStr(long timeTemp)
    {
        if (timeTemp < 0L)
        {
            return "00:00:00";
        }

        long timeSec = timeTemp % 60;
        long timeMin = timeTemp / 60 % 60;
        long timeHour = timeTemp / 3600;

        string StrSec = string.Empty;
        string StrMin = string.Empty;
        string StrHour = string.Empty;

        if (timeSec < 10)
            StrSec = "0";
        StrSec += timeSec.ToString();

        if (timeMin < 10)
            StrMin = "0";
        StrMin += timeMin.ToString();

        if (timeHour < 10)
            StrHour = "0";
        StrHour += timeHour.ToString();

        string str = StrMin + ":" + StrSec;
        return str;
    }

    /// <summary>
    /// Looks only at the first row of _luckytpl, since the outer loop breaks after one pass. It
    /// returns the first window whose end is still ahead in minutes of the day, or the first window
    /// when all have ended; both values stay 0 with no rows or windows. With windows 12:00-13:00
    /// and 21:00-22:00 at 15:00, it gives 1260 and 1320.
    /// </summary>
    public void GetLuckyTime(out int StarTime, out int EndTime)
    {
        StarTime = 0;
        EndTime = 0;
        int hour, min, second;
        ManagerTemplate<TimeManager>.instance.GetTimeFormat(out hour, out min, out second);
        int sectime = hour * 60 + min;
        for (int i = 0; i < _luckytpl.data.Count; i++)
        {
            RandomEventContent luckyS = _luckytpl.data[i];
            for (int j = 0; j < luckyS.time.Count; j++)
            {
                int starttime = luckyS.time[j].openTime / 100 * 60 + luckyS.time[j].openTime % 100;
                int endtime = luckyS.time[j].endTime / 100 * 60 + luckyS.time[j].endTime % 100;
                if (j == 0)
                {
                    StarTime = starttime;
                    EndTime = endtime;
                }
                if (sectime < endtime)
                {
                    StarTime = starttime;
                    EndTime = endtime;
                    return;
                }
            }
            break;
        }
    }
    /// <summary>
    /// Same selection over wbcfg.openTimes: the first window whose end is ahead, else the first
    /// window, else 0 and 0 when the list is empty.
    /// </summary>
    public void GetWorldBossTime(out int StarTime, out int EndTime)
    {
        StarTime = 0;
        EndTime = 0;
        int hour, min, second;
        ManagerTemplate<TimeManager>.instance.GetTimeFormat(out hour, out min, out second);
        int sectime = hour * 60 + min;
        for (int i = 0; i < wbcfg.openTimes.Count; i++)
        {
            int starttime = wbcfg.openTimes[i].startTime / 100 * 60 + wbcfg.openTimes[i].startTime % 100;
            int endtime = wbcfg.openTimes[i].endTime / 100 * 60 + wbcfg.openTimes[i].endTime % 100;
            if (i == 0)
            {
                StarTime = starttime;
                EndTime = endtime;
            }
            if (sectime < endtime)
            {
                StarTime = starttime;
                EndTime = endtime;
                return;
            }
        }
    }



    /// <summary>
    /// Checks only the first row: true when now falls in any of its windows, start inclusive and
    /// end exclusive, and false otherwise. With no rows at all it returns true.
    /// </summary>
    public bool IsOpenLucky()
    {
        int hour, min, second;
        ManagerTemplate<TimeManager>.instance.GetTimeFormat(out hour, out min, out second);
        int sectime = hour * 60 + min;

        for (int i = 0; i < _luckytpl.data.Count; i++)
        {
            RandomEventContent luckyS = _luckytpl.data[i];
            for (int j = 0; j < luckyS.time.Count; j++)
            {
                int starttime = luckyS.time[j].openTime / 100 * 60 + luckyS.time[j].openTime % 100;
                int endtime = luckyS.time[j].endTime / 100 * 60 + luckyS.time[j].endTime % 100;
                if (sectime >= starttime && sectime < endtime)
                {
                    return true;
                }
            }
            return false;
        }
        return true;
    }
    /// <summary>
    /// True when now lies in any open window, start inclusive and end exclusive; an empty list
    /// gives false.
    /// </summary>
    public bool IsOpenWorldBoss()
    {
        int hour, min, second;
        ManagerTemplate<TimeManager>.instance.GetTimeFormat(out hour, out min, out second);
        int sectime = hour * 60 + min;

        for (int i = 0; i < wbcfg.openTimes.Count; i++)
        {
            int starttime = wbcfg.openTimes[i].startTime / 100 * 60 + wbcfg.openTimes[i].startTime % 100;
            int endtime = wbcfg.openTimes[i].endTime / 100 * 60 + wbcfg.openTimes[i].endTime % 100;

            if (sectime >= starttime && sectime < endtime)
                return true;
        }
        return false;
    }

	/// <summary>
	/// 根据条件自动打开该界面某界面
	/// </summary>
	public override void _FunPanel(string funType)
	{
		// Setting a toggle's value runs its Show handler through the change events wired in Awake.
		// Unlisted codes change no toggle.
		switch (funType)
		{
			case "1": 
                nBossSearchTog.value = true;
				break;
			case "3": 
                nChickenTog.value = true;
				break;
			case "4":
                nLuckyTog.value = true;
				break;
			case "5":
                nMosterTog.value = true;
				break;
            case "6":
                nSkyBoxTog.value = true;
                // These two cases also scroll the list by a fixed amount after selecting.
                this.nScrollView.Scroll(-2);
                break;
            case "7":
                nWorldBossTog.value = true;
                this.nScrollView.Scroll(-3);
                break;
		}

        // Highlights are refreshed whatever code was given.
        UpdateAllShine();
	}
}
