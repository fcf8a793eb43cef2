/*
 * Shows the kill-boss activity. Each _Init reads the cached response from NewActivityManager and
 * uses the first entry's config for the description and time labels. SetInfo then builds one row
 * per sorted entry, reusing rows by index and cloning the hidden nItem template when more are
 * needed. Sorting drops a_state 1 entries and orders the rest by ListFlag weight and id. The go-to
 * button opens the ExcitingActPanel with a CloseParam naming OpenServiceComPanel.
 */
using System;
using System.Collections.Generic;
using Config;
using NetProtocol;

public class BossActView : Panel
{
    public UnityEngine.GameObject nItem;
    public UIButton nGotoBt;
    public UILabel nActDestxt;
    public UILabel nActTimetxt;
    public UIScrollView nScroll;

    KillBossActivityCfg cfg = null;
    KillBossActivityInfoResp Resp=null;

    List<BossActRewardItem> nItemList = new List<BossActRewardItem>();


    protected override void _FirstInit()
    {
        Pool.GetComponent<UIEventListener>(nGotoBt).onClick = GotoMountPanel;
        // nItem only serves as the clone template and stays hidden.
        nItem.SetActive(false);
        ManagerTemplate<NewActivityManager>.instance.UpdateRed(true);
    }

    public void CloseMySelf()
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Activity/BossAct/BossActView");
    }

    public void UpdateDataPlane()
    {

        Resp = ManagerTemplate<NewActivityManager>.instance.mKillBossInfoResp;
        // cfg is not reset here, so with a missing or empty response it keeps the config from an
        // earlier call.
        if (Resp != null && Resp.activity_infos.Length > 0)
        {
            cfg = ManagerTemplate<NewActivityManager>.instance.GetCfgByid(Resp.activity_infos[0].id);
        }

        if (cfg != null && Resp != null)
        {
            nActDestxt.text = cfg.activityDesc;
            nActTimetxt.text = "活动时间:[00ff00]" + cfg.timeDesc + "[-]";
            SetInfo();
        }
        // Runs even when nothing was filled, returning the list to its start.
        nScroll.ResetPosition();
    }

    private void GotoMountPanel(UnityEngine.GameObject go)
    {
        CloseParam param = new CloseParam();
        param.name = "UI/Prefab/ExcitingAct/OpenServiceComPanel";
        param.funEx = "5";
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/ExcitingAct/ExcitingActPanel", true, "2", 0, param,100);
    }

    protected override void _Init()
    {
        UpdateDataPlane();
    }

    public void SetInfo()
    {
        // Rows are matched to entries by index after sorting, so row i always shows the i-th
        // sorted entry.
        List<MountActivityInfo>  ListForCal = SortTheResp(Resp);
        for (int j = 0; j < nItemList.Count; j++)
        {
            // Every row is hidden first; only rows for the current entries are shown again below.
            nItemList[j].gameObject.SetActive(false);
        }

        if (ListForCal.Count <= 0)
        { 
            return; 
        }
        for (int i = 0; i < ListForCal.Count; i++)
        {
            KillBossActivityCfg tempCfg = ManagerTemplate<NewActivityManager>.instance.GetCfgByid(ListForCal[i].id);
            if (tempCfg == null)
            {
                // A row with no config is skipped, but its index is still used, so its slot stays
                // hidden.
                continue;
            }
            UnityEngine.GameObject t_go_desitem = null;
            BossActRewardItem t_script = null;
            // A row is cloned only when none exists at this index, placed 145 units below the
            // template per index, so index 2 sits at the template's y minus 290.
            if (i >= nItemList.Count)
            {
                UnityEngine.Vector3 v = nItem.transform.localPosition;
                v.y = v.y - 145 * i;

                t_go_desitem = (UnityEngine.GameObject)(UnityEngine.Object.Instantiate(nItem));
                t_script = t_go_desitem.GetComponent<BossActRewardItem>();
                // Giving the clone the template's parent and scale keeps it inside the same scroll
                // content.
                t_go_desitem.transform.parent = nItem.transform.parent;
                t_go_desitem.transform.localScale = nItem.transform.localScale;
                t_go_desitem.transform.localPosition = v;

                nItemList.Add(t_script);
            }
            else
            {
                t_go_desitem = nItemList[i].gameObject;
                t_script = nItemList[i];
            }
            t_go_desitem.SetActive(true);
            t_script.SetInfo(tempCfg,ListForCal[i]);
        }
    }

    private List<MountActivityInfo> SortTheResp(KillBossActivityInfoResp resp)
    {
        List<MountActivityInfo> mylist = new List<MountActivityInfo>();
        for (int i = 0; i < resp.activity_infos.Length; i++)
        {
            // Entries with a_state 1 are dropped before sorting and never get a row.
            if (resp.activity_infos[i].a_state != 1)
            {
                mylist.Add(resp.activity_infos[i]);
            }
        }

        int rewardcount = mylist.Count;
        mylist.Sort(
            delegate(MountActivityInfo sp1, MountActivityInfo sp2)
            {

                // The key is a state flag plus (entry count - id). Example with 3 entries: id 2
                // with p_state 1 scores 95 + 1 = 96, id 3 with p_state 0 scores 1 + 0 = 1, and id
                // 1 with p_state 2 scores -200 + 2 = -198, giving the order 2, 3, 1.
                int sprewardweight1 = rewardcount - sp1.id;
                int sprewardweight2 = rewardcount - sp2.id;

                int Flag1;
                if (sp1.p_state == 0)
                { Flag1 = ((int)ListFlag.OverTimeAndNotReward); }
                else if (sp1.p_state == 1)
                { Flag1 = ((int)ListFlag.HaventReward); }
                else
                { Flag1 = ((int)ListFlag.OverRewardTime); }

                int Flag2;
                if (sp2.p_state == 0)
                { Flag2 = ((int)ListFlag.OverTimeAndNotReward); }
                else if (sp2.p_state == 1)
                { Flag2 = ((int)ListFlag.HaventReward); }
                else
                { Flag2 = ((int)ListFlag.OverRewardTime); }

                int swp1 = Flag1 + sprewardweight1;
                int swp2 = Flag2 + sprewardweight2;


                // Larger keys sort first, so within one flag lower ids come first; the flag
                // decides the order only while ids differ by less than the gaps between flag
                // values.
                if (swp1 > swp2)
                {
                    return -1;
                }
                else if (swp1 < swp2)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            });

        return mylist;
    }
}
