/*
 * Shows the gemstone activity. On enable it subscribes to ID_Stone_ACT pushes, reads the cached
 * response from MountManager, fills the description and time labels from the first entry's config,
 * and builds the rows. Each push rebuilds the rows, and disabling unsubscribes. Rows are reused by
 * index or cloned from the hidden nItem template, and they are sorted so entries with claims left
 * come first. The go-to button opens the craft panel when that system is open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Config;
using NetProtocol;

public class StoneActView : UIViewBase
{
    public GameObject nItem;
    public UIButton nGotoBt;
    public UILabel nActDestxt;
    public UILabel nActTimetxt;
    public UIScrollView nScroll;

    GemstoneActivityCfg cfg = null;
    GemstoneActivityInfoResp Resp = null;

    List<StoneActRewardItem> nItemList = new List<StoneActRewardItem>();

    void Start()
    {
        Pool.GetComponent<UIEventListener>(nGotoBt).onClick = GotoCraftComposePanel;
        nItem.SetActive(false);
    }

    private void GotoCraftComposePanel(GameObject go)
    {
        // The craft panel opens only when isOpenUI reports the Craft system open; otherwise a
        // not-open tip is shown.
        if (ManagerTemplate<PlayerManager>.instance.isOpenUI((int)eOpenSysIndex.Craft))
        {
            CloseParam param = new CloseParam();
            param.name = "UI/Prefab/ExcitingAct/OpenServiceComPanel";
            param.funEx = "5";
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Craft/CraftPanel2", true, "1", 0, param, 100);
        }
        else
        {
            TipsManager.ShowTip((int)eTipsId.P_StillNotOpen);
        }
    }

    void OnEnable()
    {
        // The listener lives only between enable and disable, matching the removal in OnDisable.
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener((int)ProtocolCmd.ID_Stone_ACT, OnGetStoneActResp);
        Resp = ManagerTemplate<MountManager>.instance.nStoneActResp;
        if (Resp != null && Resp.activity_infos.Length > 0)
        {
            // cfg keeps any earlier value when the response is missing or empty.
            cfg = ManagerTemplate<MountManager>.instance.GetStoneActCfgByid(Resp.activity_infos[0].id);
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
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener((int)ProtocolCmd.ID_Stone_ACT, OnGetStoneActResp);
    }

    void OnGetStoneActResp(params object[] args)
    {
        // The payload is args[1]; another type leaves Resp null and skips the rebuild, and the
        // labels keep their OnEnable values.
        Resp = args[1] as GemstoneActivityInfoResp;
        if (Resp != null)
        {
            SetInfo();
        }
    }

    public void SetInfo()
    {
        // SortTheResp reads Resp.activity_infos directly, so Resp must be non-null here.
        List<MountActivityInfo> ListForCal = SortTheResp(Resp);
        for (int j = 0; j < nItemList.Count; j++)
        {
            nItemList[j].gameObject.SetActive(false);
        }

        if (ListForCal.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < ListForCal.Count; i++)
        {
            GemstoneActivityCfg tempCfg = ManagerTemplate<MountManager>.instance.GetStoneActCfgByid(ListForCal[i].id);
            // Entries with no config get no row.
            if (tempCfg == null)
            {
                continue;
            }
            UnityEngine.GameObject t_go_desitem = null;
            StoneActRewardItem t_script = null;
            if (i >= nItemList.Count)
            {
                UnityEngine.Vector3 v = nItem.transform.localPosition;
                // New rows stack 145 units apart by index below the template.
                v.y = v.y - 145 * i;

                t_go_desitem = (UnityEngine.GameObject)(UnityEngine.Object.Instantiate(nItem));
                t_script = t_go_desitem.GetComponent<StoneActRewardItem>();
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
            t_script.SetInfo(tempCfg, ListForCal[i]);
        }
    }

    private List<MountActivityInfo> SortTheResp(GemstoneActivityInfoResp resp)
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
                // Key = flag + (entry count - id), where the flag is 0 for progress 0 or less and
                // 95 otherwise. Example with 3 entries: id 1 with progress 0 scores 0 + 2 = 2, id
                // 2 with progress 1 scores 95 + 1 = 96, and id 3 with progress 2 scores 95 + 0 =
                // 95, giving the order 2, 3, 1.
                int sprewardweight1 = rewardcount - sp1.id; 
                int sprewardweight2 = rewardcount - sp2.id; 

                int Flag1;
                if (sp1.progress <= 0)
                { Flag1 = 0; }
                else
                { Flag1 = ((int)ListFlag.HaventReward); }

                int Flag2;
                if (sp2.progress <= 0)
                { Flag2 = 0;}
                else 
                { Flag2 = ((int)ListFlag.HaventReward);}

                int swp1 = Flag1 + sprewardweight1;
                int swp2 = Flag2 + sprewardweight2;


                // Larger keys sort first, so among entries on the same side of progress 0, lower
                // ids come first.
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
