/*
 * Lists daily liveness tasks ordered by a score, reusing row objects between refreshes. On enable
 * it builds from the liveness data cached in TaskManager, and while enabled it listens for
 * protocol message 13083 and rebuilds from that same data. OnDisable removes the listener. Each
 * row gets updateBt before setInfo, because setInfo reads the reward info that updateBt stores.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Page2DailyTaskView : UIViewBase {

    public GameObject nItem;
    public UISlider nSlider;
    public UIButton nRewardBt_1;
    public UIButton nRewardBt_2;
    public UISprite takeItemed;

    private List<Page2DailyTaskItem> nNewVitalityBTList = new List<Page2DailyTaskItem>();
    private List<NetProtocol.PlayerLivenessRewardInfo> RewardInfoList;
    private NetProtocol.PlayerLivenessDataResp info;
	public UIScrollView nView;
    private List<Config.LivenessData> data;
    private void OnEnable()
    {
        nItem.SetActive(false);
        PrireLin.Managers.ProtocolManager.AddListener(13083, RefreshDaily);
		nView.ResetPosition ();
        if (ManagerTemplate<TaskManager>.instance.playerLivenessDataResp != null)
        {
            nRefreshBT(ManagerTemplate<TaskManager>.instance.playerLivenessDataResp);
        }
    }

    private void OnDisable()
    {
        PrireLin.Managers.ProtocolManager.RemoveListener(13083, RefreshDaily);
    }

    private void RefreshDaily(params object[] args)
    {
        if (ManagerTemplate<TaskManager>.instance.playerLivenessDataResp != null)
        {
            nRefreshBT(ManagerTemplate<TaskManager>.instance.playerLivenessDataResp);
        }
    }
    
    public void nRefreshBT(NetProtocol.PlayerLivenessDataResp rep)
    {
        int redcount = 0;

        RewardInfoList = new List<NetProtocol.PlayerLivenessRewardInfo>(rep.reward_infos);
        int rewardcount = RewardInfoList.Count;

        // Sorts by descending score. Status 0 adds 1, status 1 adds 95 and any other status -200;
        // an unlocked task adds 90 and a locked one -90; and rewardcount minus index favours lower
        // indexes. With 5 entries, an unlocked status-1 entry at index 2 scores 95 + 90 + 3 = 188,
        // above an unlocked status-0 entry at index 1 with 1 + 90 + 4 = 95.
        RewardInfoList.Sort(delegate (NetProtocol.PlayerLivenessRewardInfo sp1, NetProtocol.PlayerLivenessRewardInfo sp2)
        {
            int i = rewardcount - sp1.index;
            int j = rewardcount - sp2.index;
            int m;
            int n;

            if (sp1.status == 0)
            {
                m = 1;
            }
            else if (sp1.status == 1)
            {
                m = 95;
                redcount = 1;
            }
            else
            {
                m = -200;
            }

            if (sp2.status == 0)
            {
                n = 1;
            }
            else if (sp2.status == 1)
            {
                n = 95;
            }
            else
            {
                n = -200;
            }

            int o = 0;
            int p = 0;
            Config.LivenessData l1 = ManagerTemplate<RewardManager>.instance.GetLivenessData(sp1.index);
            Config.LivenessData l2 = ManagerTemplate<RewardManager>.instance.GetLivenessData(sp2.index);

            if (ManagerTemplate<PlayerManager>.instance.isOpenUI(l1.lv))
            {
                o = 90;
            }
            else
            {
                o = -90;
            }

            if (ManagerTemplate<PlayerManager>.instance.isOpenUI(l2.lv))
            {
                p = 90;
            }
            else
            {
                p = -90;
            }

            int sp11 = m + o + i;
            int sp22 = n + p + j;

            if (sp11 > sp22)
            {
                return -1;
            }
            else if (sp11 < sp22)
            {
                return 1;
            }
            return 0;
        }
        );

        // Row positions follow the sorted order, not the server's index.
        for (int i = 0; i < RewardInfoList.Count; i++)
        {
            nCreateVitalityBT(RewardInfoList[i], i);
        }
    }

    private void nCreateVitalityBT(NetProtocol.PlayerLivenessRewardInfo pl, int num)
    {
        if (pl == null)
        {
            return;
        }

        List<Config.LivenessData> ldataList = new List<Config.LivenessData>();
        GameObject _go = null;
        Page2DailyTaskItem _item = null;
      
        Config.LivenessData ld = ManagerTemplate<RewardManager>.instance.GetLivenessData(pl.index);
        // Rows are pooled by position. A new row is cloned from the template into its parent 160
        // units lower per row, so row 3 sits at the template's y minus 480; an existing row is
        // reused.
        if (num >= nNewVitalityBTList.Count)
        {
            Vector3 pos = nItem.transform.localPosition;
            pos.y -= (num * 160);
            _go = (GameObject)Instantiate(nItem);
            _item = _go.GetComponent<Page2DailyTaskItem>();
            _go.transform.parent = nItem.transform.parent;
            _go.transform.localScale = nItem.transform.localScale;
            _go.transform.localPosition = pos;
            nNewVitalityBTList.Add(_item);
            _item.updateBt(pl, ld);
        }
        else
        {
            _go = nNewVitalityBTList[num].gameObject;
            _item = nNewVitalityBTList[num];
            _item.updateBt(pl, ld);
        }
        // Progress is looked up by the config id; when it is null, setInfo fills only the reward
        // labels.
        NetProtocol.PlayerLivenessTaskInfo info =  ManagerTemplate<RewardManager>.instance.getLivenessTaskInfo(ld.id);
        _go.SetActive(true);
        nNewVitalityBTList[num].setInfo(ld, info);

    }
}
