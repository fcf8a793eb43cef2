/*
 * Shows a gold-investment activity: invested gold, the return projected at the current global
 * rate, a progress bar over the configured rate tiers, and a ranking list. Awake registers the
 * view with NewActivityManager under key 2 and OnDestroy removes it. The manager pushes responses
 * through UpdateData, whose first argument selects which handler reads the second. Start and later
 * OnEnable calls ask the manager to refresh, and the check-in button opens the invest dialog.
 */
using System;
using System.Collections.Generic;
using NetProtocol;
using Config;
using UnityEngine;

public class GoldInvestmentView : UIViewBase, IViewDataUpdate
{
    public UILabel txtOpenTime;
    public UILabel txtRewardTime;
    public UITexture texBG;
    public GameObject nGold1;
    public GameObject nGold2;
    public GameObject nGold3;
    public UILabel txtMyGold;
    public UILabel txtCheckInGold;
    public UIButton btnRecharge;
    public UIButton btnCheckIn;
    public UIProgressBar barProgress;
    public UIGrid gridList;
    public GameObject infoItemTemplate;
    public GameObject progressItemTemplate;

    private bool isInited = false;
    /// <summary>
    /// Invest state and global state arrive in separate responses, so both values are cached and
    /// each handler recomputes the projected total from them.
    /// </summary>
    int currentGold = 0;
    int currentRate = 0;
    List<GoldInvestRankInfoItem> itemList = new List<GoldInvestRankInfoItem>();

    public enum UpdateType
    {
        State,
        Rank,
        Info,
        Title,
    }

    void Awake()
    {
        UIEventListener.Get(btnRecharge).onClick = OnClickedRecharge;
        UIEventListener.Get(btnCheckIn).onClick = OnClickedbtnCheckIn;

        InitProgressView();
        ManagerTemplate<NewActivityManager>.instance.SetActivityViewDataBundle(2, this, "add");
    }

    void Start()
    {
        isInited = true;
        ManagerTemplate<NewActivityManager>.instance.UpdateInvestView();
    }

    void OnDestroy()
    {
        ManagerTemplate<NewActivityManager>.instance.SetActivityViewDataBundle(2, this, "remove");
    }

    /// <summary>
    /// One marker is made per config row with a nonzero min, cloned under the template's parent.
    /// The label shows min / 10000 with integer division (min 50000 shows 5), plus the rate as a
    /// percent.
    /// </summary>
    void InitProgressView()
    {
        var list = ManagerTemplate<NewActivityManager>.instance.nInvestGoldConfigTbl.data;
        foreach (var data in list)
        {
            if (data.min == 0) continue;
            var go = NGUITools.AddChild(progressItemTemplate.transform.parent.gameObject, progressItemTemplate);
            ProgressItemView view = go.GetComponent<ProgressItemView>();
            int prog = data.min / 10000;
            int val = data.rate;
            view.SetInfo(prog, val);
            go.transform.localPosition = new Vector3(GetPosition(data.progress), progressItemTemplate.transform.localPosition.y, progressItemTemplate.transform.localPosition.z);
        }
        progressItemTemplate.SetActive(false);
    }

    /// <summary>
    /// Maps a 0–100 progress value linearly to a local x coordinate: 0 → -441, 50 → -153, 100 →
    /// 135.
    /// </summary>
    private float GetPosition(int value)
    {
        return -441 - (-576) * value / 100f;
    }

    void OnClickedRecharge(GameObject go)
    {
        var t = new CloseParam();
        t.name = "UI/Prefab/ExcitingAct/OpenServiceComPanel";
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Recharge/RechargePanel", true, string.Empty, 0, t, 100);
    }

    void OnClickedbtnCheckIn(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.ShowUIPanel(ResConfig.INVEST_GOLD_DIALOG, false, string.Empty, 0, null, 100);
    }

    public override void BaseUpdateData(object da)
    {
        UpdateTitle(da as TimeActivityInfoResp);
    }

    /// <summary>
    /// args[0] must be an int matching an UpdateType value. args[1] is cast with as, so a
    /// mismatched type arrives as null, which the Info, State and Rank handlers ignore. Always
    /// returns true.
    /// </summary>
    public bool UpdateData(params object[] args)
    {
        UpdateType stype = (UpdateType)(int)args[0];
        switch (stype)
        {
            case UpdateType.Info:
                UpdateInfo(args[1] as OpenServerInvestStateResp);
                break;
            case UpdateType.State:
                UpdateState(args[1] as OpenServerInvestGlobalStateResp);
                break;
            case UpdateType.Rank:
                UpdateRank(args[1] as OpenServerInvestRankResp);
                break;
            case UpdateType.Title:
                UpdateTitle(args[1] as TimeActivityInfoResp);
                break;
        }
        return true;
    }

    void UpdateTitle(TimeActivityInfoResp resp)
    {
        txtOpenTime.text = ManagerTemplate<TimeManager>.instance.GetDateByFormat(resp.time_act_info.start_time, "MM月dd HH:mm")
                           + "~" + ManagerTemplate<TimeManager>.instance.GetDateByFormat(resp.time_act_info.end_time, "MM月dd HH:mm");
        // Both buttons are usable only while the activity status is 2.
        btnCheckIn.isEnabled = (resp.time_act_info.status == 2);
        btnRecharge.isEnabled = (resp.time_act_info.status == 2);
    }

    void UpdateInfo(OpenServerInvestStateResp data)
    {
        if (data == null)
        {
            return;
        }
        currentGold = data.num;
        txtCheckInGold.text = data.num.ToString();
        // Example: 1000 gold at rate 10 gives 1000 * 110 / 100 = 1100. Until a global state
        // arrives currentRate is 0, so the projection equals the invested amount.
        txtMyGold.text = (data.num * (100 + currentRate) / 100f).ToString();
    }

    /// <summary>
    /// Scans config rows in order. A total equal to a row's min returns that row's progress. A
    /// total strictly inside a row's range returns half the gap to the previous row's progress
    /// added to this row's progress; for the first row it returns half its progress. With integers,
    /// previous 20 and current 40 give 10 + 40 = 50. No match returns 0.
    /// </summary>
    private int GetProgressByRate(int total)
    {
        var list = ManagerTemplate<NewActivityManager>.instance.nInvestGoldConfigTbl.data;
        for (int i = 0; i < list.Count; i++)
        {
            var cfg = list[i];
            if (cfg.min < total && cfg.max > total)
            {
                if (i == 0)
                {
                    return cfg.progress / 2;
                }
                return (cfg.progress - list[i - 1].progress) / 2 + cfg.progress;
            }
            else if (cfg.min == total)
            {
                return cfg.progress;
            }
        }
        return 0;
    }

    void UpdateState(OpenServerInvestGlobalStateResp data)
    {
        if (data == null)
        {
            return;
        }
        currentRate = data.rate;
        barProgress.value = GetProgressByRate(data.total) / 100f;
        txtCheckInGold.text = currentGold.ToString();
        txtMyGold.text = (currentGold * (100 + currentRate) / 100f).ToString();
        nGold1.gameObject.SetActive(false);
        nGold2.gameObject.SetActive(false);
        nGold3.gameObject.SetActive(false);
        // Rates up to 5 show the first gold graphic and exactly 10 the second. Every other rate
        // (6–9 or above 10) shows the third.
        if (data.rate <= 5)
        {
            nGold1.gameObject.SetActive(true);
        }
        else if (data.rate == 10)
        {
            nGold2.gameObject.SetActive(true);
        }
        else
        {
            nGold3.gameObject.SetActive(true);
        }
    }

    void OnEnable()
    {
        // isInited is false on the first enable, which Unity runs before Start; Start makes that
        // first refresh itself.
        if (isInited)
        {
            ManagerTemplate<NewActivityManager>.instance.UpdateInvestView();
        }
        if (!infoItemTemplate.activeInHierarchy)
        {
            infoItemTemplate.SetActive(false);
        }
    }

    void UpdateRank(OpenServerInvestRankResp data)
    {
        // A null response or an empty or missing player list returns before anything changes, so
        // the previous ranking stays on screen.
        if (data == null)
        {
            return;
        }
        if (data.players == null)
        {
            return;
        }
        if (data.players.Length == 0)
        {
            return;
        }
        // Rows are reused by index and created only when the list is shorter than the response.
        // Every existing row is reset first, so rows past the new count keep whatever state Reset
        // leaves.
        foreach (var item in itemList)
        {
            item.Reset();
        }
        for (int i = 0; i < data.players.Length; i++)
        {
            GameObject obj = null;
            if (itemList.Count <= i)
            {
                obj = NGUITools.AddChild(gridList.gameObject, infoItemTemplate);

                itemList.Add(obj.GetComponent<GoldInvestRankInfoItem>());
            }
            else
            {
                obj = itemList[i].gameObject;
            }

            obj.GetComponent<GoldInvestRankInfoItem>().SetInfo(data.players[i]);
            obj.SetActive(true);
        }

        infoItemTemplate.SetActive(false);
        gridList.Reposition();
    }

}
