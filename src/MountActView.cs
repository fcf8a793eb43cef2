/*
 * Defines ListFlag weights, which the activity list sorts use, and the mount activity view. On
 * each enable the view subscribes to ID_DUOBAOINFO pushes, reads the cached response from
 * MountManager, fills the description and time labels from the first entry's config, and rebuilds
 * the rows. Each later push replaces the response and rebuilds the rows again, and disabling
 * unsubscribes. Rows are reused by index, cloned from the hidden nItem template as needed, and
 * ordered by SortTheResp.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Config;
using NetProtocol;
using PrireLin.Managers;

/// <summary>
/// Weights added to an id-based offset in the list sorts; claimable entries weigh most, p_state 0
/// next, and other states least.
/// </summary>
enum ListFlag
{
    HaventReward = 95,
    OverRewardTime = -200,
    OverTimeAndNotReward = 1,
}


public class MountActView : UIViewBase
{
    public GameObject nItem;
    public UIButton nGotoBt;
    public UILabel nActDestxt;
    public UILabel nActTimetxt;
    public UIScrollView nScroll;

    MountActivityCfg cfg = null;
    MountActivityInfoResp Resp = null;

    List<MountActRewardItem> nItemList = new List<MountActRewardItem>();

    private void Start()
    {
        Pool.GetComponent<UIEventListener>(nGotoBt).onClick = GotoMountPanel;
        nItem.SetActive(false);
        ManagerTemplate<MountManager>.instance.UpdateRed(true);
    }

    private void GotoMountPanel(GameObject go)
    {
        // Opens the mount panel only when isOpenUI reports the Mount system open; otherwise a
        // not-open tip is shown.
        if (ManagerTemplate<PlayerManager>.instance.isOpenUI((int)eOpenSysIndex.Mount))
        {
            CloseParam param = new CloseParam();
            param.name = "UI/Prefab/ExcitingAct/OpenServiceComPanel";
            param.funEx = "5";
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Mount/MountPanel", true, "0", 0, param, 100);
        }
        else
        {
            TipsManager.ShowTip((int)eTipsId.P_StillNotOpen);
        }
    }

    void OnEnable()
    {
        // Subscribed on every enable and removed in OnDisable, so pushes only reach an enabled
        // view.
        ProtocolManager.instance.AddProtocolListener((int)ProtocolCmd.ID_DUOBAOINFO, OnGetMountActResp);
        Resp = ManagerTemplate<MountManager>.instance.nMountActResp;
        if (Resp != null && Resp.activity_infos.Length > 0)
        {
            // cfg keeps any earlier value when the response is missing or empty.
            cfg = ManagerTemplate<MountManager>.instance.GetCfgByid(Resp.activity_infos[0].id);
        }

        if (cfg != null && Resp != null)
        {
            nActDestxt.text = cfg.activityDesc;
            nActTimetxt.text = "活动时间:[00ff00]" + cfg.timeDesc + "[-]";
            SetInfo();
        }
        nScroll.ResetPosition();
    }

    void OnDisable()
    {
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolCmd.ID_DUOBAOINFO, OnGetMountActResp);
    }

    private void OnGetMountActResp(params object[] args)
    {
        // The payload is args[1]; a value of another type leaves Resp null and skips the rebuild.
        // Only rows are rebuilt, so the description and time labels keep their values from
        // OnEnable.
        Resp = args[1] as MountActivityInfoResp;
        if (Resp != null)
        {
            SetInfo();
        }
    }

    public void SetInfo()
    {
        // SortTheResp reads Resp.activity_infos directly, so Resp must be non-null when this is
        // called.
        List<MountActivityInfo> ListForCal = SortTheResp(Resp);
        for (int i = 0; i < nItemList.Count; i++)
        {
            nItemList[i].gameObject.SetActive(false);
        }

        if (ListForCal.Count <= 0)
        { 
            return; 
        }
        for (int i = 0; i < ListForCal.Count; i++)
        {
            MountActivityCfg tempCfg = ManagerTemplate<MountManager>.instance.GetCfgByid(ListForCal[i].id);
            // Entries with no config get no row.
            if (tempCfg == null)
            {
                continue;
            }
            UnityEngine.GameObject t_go_desitem = null;
            MountActRewardItem t_script = null;
            if (i >= nItemList.Count)
            {
                UnityEngine.Vector3 v = nItem.transform.localPosition;
                // New rows stack 145 units apart by index below the template.
                v.y = v.y - 145 * i;

                t_go_desitem = (UnityEngine.GameObject)(UnityEngine.Object.Instantiate(nItem));
                t_script = t_go_desitem.GetComponent<MountActRewardItem>();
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


    private List<MountActivityInfo> SortTheResp(MountActivityInfoResp resp)
    {
        List<MountActivityInfo> mylist = new List<MountActivityInfo>();
        for (int i = 0; i < resp.activity_infos.Length; i++)
        {
            if (resp.activity_infos[i].a_state != 1)
            {
                mylist.Add(resp.activity_infos[i]);
            }
        }
        
        int rewardcount = mylist.Count;
        mylist.Sort(
            delegate(MountActivityInfo sp1, MountActivityInfo sp2)
            {
                // Key = flag + (entry count - id). Example with 2 entries: id 1 with p_state 0
                // scores 1 + 1 = 2 and id 2 with p_state 1 scores 95 + 0 = 95, so the claimable id
                // 2 is listed first.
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


                // Returning -1 for the larger key sorts in descending order; equal keys return 0
                // and may end up in any order, since List.Sort is not stable.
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
