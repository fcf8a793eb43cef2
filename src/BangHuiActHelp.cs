/*
 * Builds the guild activity panel: it shows the activity's description, dates and time left, plus
 * one reward row per task. On enable it registers for the response message, sends a fresh request,
 * and at once draws from the response already cached in NewActivityManager. When the server reply
 * arrives, OnGetBossActResp swaps in the new response and redraws only the rows. SortTheResp puts
 * claimable tasks first, then unfinished ones, then finished ones. Row objects are cloned from the
 * hidden nItem template and reused on later refreshes.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
using Config;

public class BangHuiActHelp : UIViewBase
{
    public GameObject nItem;
    public UILabel nActDestxt;
    public UILabel nActTimetxt;
    public UILabel nActLastTimetxt;
    public UIScrollView nScroll;

    /// <summary>
    /// Looked up only while a cached response exists, so it can keep the value from an earlier
    /// enable.
    /// </summary>
    CfgActivityActivityData cfg;
    TeamworkActResp Resp;
    List<BangHuiActHelpItem> nItemList = new List<BangHuiActHelpItem>();

    void Start()
    {
        nItem.SetActive(false);
    }

    void OnEnable()
    {
        // The listener is added before the request is sent so the reply cannot arrive unheard;
        // OnDisable removes it again.
        ProtocolManager.instance.AddProtocolListener((int)MsgID.TeamworkAct_ReqMsgID, OnGetBossActResp);


        TeamworkActReq resp1 = new TeamworkActReq();
        ProtocolManager.instance.SendMessage((int)MsgID.TeamworkAct_ReqMsgID, resp1);

        // Draws straight away from whatever response the manager already holds, before the fresh
        // reply comes back.
        Resp = ManagerTemplate<NewActivityManager>.instance.nTeamworkActResp;
        if (Resp != null)
        {
            cfg = ManagerTemplate<NewActivityManager>.instance.GetTimeActConfigByID(Resp.time_act_info.id);
        }

        if (cfg != null && Resp != null)
        {
            nActDestxt.text = cfg.desc;

            // start_time and end_time are in seconds (end_time is compared with CurServerTimeSec
            // below); GetDate receives them multiplied by 1000.
            string strStartDate = TimeManager.GetDate(Resp.time_act_info.start_time * 1000);
            string strEndDate = TimeManager.GetDate(Resp.time_act_info.end_time * 1000);
            string strOver = string.Empty;
            // Seconds left, e.g. end 10000 minus server time 9400 gives 600, shown in yellow; zero
            // or less shows the red ended text.
            long RealTime = Resp.time_act_info.end_time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();

            nActTimetxt.text = "活动时间：" + strStartDate + " ~ " + strEndDate + "截止";
            if (RealTime > 0)
            {
                strOver = "[fff839]" + ManagerTemplate<TimeManager>.instance.TimeFormat_Short((int)RealTime) + "[-]";
            }
            else
            {
                strOver = "[ff0000]活动已结束[-]";
            }
            nActLastTimetxt.text = "剩余时间：" + strOver;
            SetInfo();
        }
        nScroll.ResetPosition();
    }
    void OnDisable()
    {
        ProtocolManager.instance.RemoveProtocolListener((int)MsgID.TeamworkAct_ReqMsgID, OnGetBossActResp);
    }
    /// <summary>
    /// The response object is in args[1]; a payload of another type casts to null and is ignored.
    /// Only the rows are redrawn, not the header labels.
    /// </summary>
    void OnGetBossActResp(params object[] args)
    {
        Resp = args[1] as TeamworkActResp;
        if (Resp != null)
        {
            SetInfo();
        }
    }
    /// <summary>
    /// Pairs each sorted task with its reward config by the same id and fills one row per task.
    /// Tasks with no reward config are skipped.
    /// </summary>
    public void SetInfo()
    {
        List<ActInfo> ListRes = SortTheResp(Resp);
        if (ListRes.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < ListRes.Count; i++)
        {
            TimeActivityRewardData actdata = ManagerTemplate<NewActivityManager>.instance.GetTimeActRewardConfigByID(ListRes[i].id);
            if (actdata != null)
            {
                GameObject go = null;
                BangHuiActHelpItem item = null;
                if (i >= nItemList.Count)
                {
                    Vector3 pos = nItem.transform.localPosition;
                    // Rows stack downward 145 units apart, so row 3 sits at the template's y minus
                    // 435.
                    pos.y = pos.y - 145 * i;

                    go = (GameObject)GameObject.Instantiate(nItem);
                    item = go.GetComponent<BangHuiActHelpItem>();
                    go.transform.parent = nItem.transform.parent;
                    go.transform.localScale = nItem.transform.localScale;
                    go.transform.localPosition = pos;
                    nItemList.Add(item);

                }
                else
                {
                    go = nItemList[i].gameObject;
                    item = nItemList[i];
                }
                {
                    go.SetActive(true);
                    item.SetInfo(actdata, ListRes[i]);
                }
            }
        }
    }

    /// <summary>
    /// Copies act_info into a list and orders it by a weighted score, highest first. The order of
    /// ties is not defined.
    /// </summary>
    List<ActInfo> SortTheResp(TeamworkActResp resp)
    {
        List<ActInfo> rewardlistOne = new List<ActInfo>();
        for (int i = 0; i < resp.act_info.Length; i++)
        {
            rewardlistOne.Add(resp.act_info[i]);
        }
        int rewardcount = rewardlistOne.Count;
        rewardlistOne.Sort((ActInfo sp1, ActInfo sp2) =>
        {
            // Lower ids get higher scores, so within one state tasks run in ascending id order.
            int sortId1 = rewardcount - sp1.id;
            int sortId2 = rewardcount - sp2.id;
            int state1;
            // State weights: 1 (the only state the row's claim button sends for) gives 95, 0 gives
            // 1, and any other state gives -200, which sinks it to the end.
            if (sp1.p_state == 0)
            {
                state1 = 1;
            }
            else if (sp1.p_state == 1)
            {
                state1 = 95;
            }
            else
            {
                state1 = -200;
            }

            int state2;
            if (sp2.p_state == 0)
            {
                state2 = 1;
            }
            else if (sp2.p_state == 1)
            {
                state2 = 95;
            }
            else
            {
                state2 = -200;
            }

            // With 5 tasks, id 2 in state 1 scores 95+3=98 and id 1 in state 0 scores 1+4=5, so
            // the claimable task comes first.
            int sortId11 = state1 + sortId1;
            int sortId22 = state2 + sortId2;
            if (sortId11 > sortId22)
            {
                return -1;
            }
            else if (sortId11 < sortId22)
            {
                return 1;
            }
            return 0;
        });

        return rewardlistOne;
    }
}
