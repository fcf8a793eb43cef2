/*
 * Task-window tab that lists daily liveness rewards from the reply cached on TaskManager. It ranks
 * a copy of the entries by score and fills rows cloned from the template nItem, hiding Done ones.
 * While enabled it rebuilds on each message 13083, the same id on which NewVitalityProxy stores
 * the reply.
 */
using UnityEngine;
using System.Collections.Generic;

using PrireLin;
using PrireLin.Managers;
using PureMVC.Patterns;
using PureMVC.Interfaces;
public class NewVitalityPanel : TaskViewChild
{
	 
	public GameObject nItem;
	public UISlider nSlider;
	public UIButton nRewardBt_1;  //领取完奖励的按钮
	public UIButton nRewardBt_2;  //可领取
	private NetProtocol.PlayerLivenessDataResp info;
	public UIScrollView nView;

	//活跃度条

	private List<NewVitalityBT> nNewVitalityBTList = new List<NewVitalityBT>();
	public UILabel noneText;


	private List<NetProtocol.PlayerLivenessRewardInfo> RewardInfoList;
	private List<Config.LivenessData> data;

	void OnEnable()
	{
		// The template stays hidden; only its clones are shown.
		nItem.SetActive(false);
		ProtocolManager.AddListener(13083, RefreshDaily);
	}
	void OnDisable()
	{
		ProtocolManager.RemoveListener(13083, RefreshDaily);
	}

	/// <summary>
	/// Ignores args and rebuilds from TaskManager's cached reply, skipping when none exists yet.
	/// </summary>
	void RefreshDaily(params object[] args)
	{
		if (TaskManager.me.playerLivenessDataResp != null)
			nRefreshBT(TaskManager.me.playerLivenessDataResp);
	}

	public override void InitPanel(string str)
	{
		nView.ResetPosition();
		nRefreshBT(TaskManager.me.playerLivenessDataResp);
	}

	public void nRefreshBT(NetProtocol.PlayerLivenessDataResp rep)
	{
		if (rep == null) return;
		int redcount = 0;
		// Sorting a copy leaves rep.reward_infos in server order.
		RewardInfoList = new List<NetProtocol.PlayerLivenessRewardInfo>(rep.reward_infos);

        int rewardcount = RewardInfoList.Count;
        // Descending by state + unlock + position: status 0 gives 1, Can_Take 95, anything else
        // -200; unlocked lv +90, locked -90; position is count - no. With 5 entries, claimable
        // unlocked no 2 scores 95+90+3=188, beating status-0 unlocked no 1 at 1+90+4=95.
        RewardInfoList.Sort(delegate (NetProtocol.PlayerLivenessRewardInfo sp1, NetProtocol.PlayerLivenessRewardInfo sp2)
		{



            int point1 = rewardcount - sp1.no;
            int point2 = rewardcount - sp2.no;

            int state1;
            if (sp1.status == 0) state1 = 1;
            else if (sp1.status == (int)NetProtocol.PlayerLivenessRewardInfo.EStatus.EStatus_Can_Take)
			{
				state1 = 95;
				redcount = 1;
			}
			
			else state1 = -200;

			int state2;
			if (sp2.status == 0) state2 = 1;
			else if (sp2.status == (int)NetProtocol.PlayerLivenessRewardInfo.EStatus.EStatus_Can_Take) state2 = 95;
			else state2 = -200;

			int unlockpoint1 = 0;
			int unlockpoint2 = 0;
			Config.LivenessData taskData1 = RewardManager.me.GetLivenessData(sp1.index);
			Config.LivenessData taskData2 = RewardManager.me.GetLivenessData(sp2.index);

			// Requires a LivenessData config for each entry's index, since its lv is read
			// directly.
			if (PlayerManager.instance.isOpenUI(taskData1.lv) == true)
			{
				unlockpoint1 = 90;
			}
			else
			{
				unlockpoint1 = -90;
			}
			if (PlayerManager.instance.isOpenUI(taskData2.lv) == true)
			{
				unlockpoint2 = 90;
			}
			else
			{
				unlockpoint2 = -90;
			}

            int point11 = state1 + unlockpoint1 + point1;
            int point22 = state2 + unlockpoint2 + point2;

            if (point11 > point22)
                return -1;
            else if (point11 < point22)
                return 1;
            else
                return 0;
		});

		// noneText shows only when every entry is Done or the list is empty.
		int count = 0;
		for (int i = 0; i < RewardInfoList.Count; i++)
		{
			nCreateVitalityBT(RewardInfoList[i], i);
			if (RewardInfoList[i].status != (int)NetProtocol.PlayerLivenessRewardInfo.EStatus.EStatus_Done)
				count++;
		}

				if (count > 0)
					noneText.gameObject.SetActive(false);
				else
					noneText.gameObject.SetActive(true);
	}



	/// <summary>
	/// Reuses the row at index num if one exists, otherwise clones nItem under the same parent, so
	/// the row list only grows.
	/// </summary>
	void nCreateVitalityBT(NetProtocol.PlayerLivenessRewardInfo pl, int num)  //num 多少个
	{
		if (pl == null) return;
		List<Config.LivenessData> temps = new List<Config.LivenessData>();
		GameObject go = null;
        NewVitalityBT bt = null;
		Config.LivenessData tcfg = RewardManager.me.GetLivenessData(pl.index);
		if (num >= nNewVitalityBTList.Count)
		{
            Vector3 temp = nItem.transform.localPosition;
            // Rows stack 152 units apart below the template: num 2 sits at the template's y minus
            // 304.
            temp.y -= 152 * (num);
			go = Instantiate(nItem) as GameObject;
            bt = go.GetComponent<NewVitalityBT>();
			go.transform.parent = nItem.transform.parent;
			go.transform.localScale = nItem.transform.localScale;
			go.transform.localPosition = temp;
			nNewVitalityBTList.Add(bt);
            bt.updateBt(pl, tcfg);

        }
		else
        {
            go = nNewVitalityBTList[num].gameObject;
            bt = nNewVitalityBTList[num];
            bt.updateBt(pl, tcfg);
        }
			
		if (null != go)
		{
			NetProtocol.PlayerLivenessTaskInfo ptaskinfo =  RewardManager.me.getLivenessTaskInfo(tcfg.id);
			// Done rows are hidden rather than removed, so row indices still match the sorted
			// list.
			if ( pl.status == (int)NetProtocol.PlayerLivenessRewardInfo.EStatus.EStatus_Done)
			{
				go.SetActive(false);
			}
			else {
				go.SetActive(true);
			}

			nNewVitalityBTList[num].setInfo( tcfg, ptaskinfo);


		}
	}
}
