/*
 * Info page for the seven-day activity: choosing a day looks up that day's activity config and
 * server info, then fills the reward list, time text, status toggles and rank labels. The reward
 * units are built once, sized by the activity manager's MaxRewardNum, and shown or hidden per day.
 * The rank button requests ranks for the type of the info last given to UpdateSevenDaysPage, so
 * that call must come before a click.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Config;
using NetProtocol;
using PrireLin.Managers;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class ActivitySevenDaysPage : ActivityInfoPage
{
    public TweenScale tweenJumpTimeSales;						// 跳转限时特惠动画组件
	public UIButton btnJumpTimeSales;									// 跳转限时特惠按钮

	public GameObject RewardUnitTemplate;			// 奖励模板
	public GameObject TipsPlace;					// 掉落提示Item的父节点
	public UIGrid RewardUnitGrid;					// 奖励Grid
	public UIScrollView RewardScrollView;			// 奖励List

	public UILabel txtActivityTitle;				// 活动标题
	public UILabel txtActivityTime;					// 活动时间
		
	private bool isRewardListBuilt;					// 是否已经生成内嵌奖励对象
	private List<ActivityRewardUnit> rewardUnitList = new List<ActivityRewardUnit>();   // 奖励单元列表

    /// <summary>
    /// Last day index passed to OnActivityTitleChange; starts at day 1.
    /// </summary>
    private int currentindex = 1;                   
	public List<UIToggle> togActivityStatus;		// 活动状态Toggle列表

	public UIButton btnActivityRank;				// 活动排名供按钮
	public ActivityRank activityrank;				// 活动排名

	public UILabel txtFirstRankName;						// 第一名名字
	public UILabel txtFirstRankValue;						// 第一名数值
	public UILabel txtMyRank;								// 我的排名
	public UILabel txtMyRankValue;							// 我的排名数值
    /// <summary>
    /// Last server info given to UpdateSevenDaysPage; the rank button reads its type.
    /// </summary>
    private ActiveOpenServerInfo curInfo;

	/// <summary>
	/// Ranks from 1 up to below this are shown as numbers.
	/// </summary>
	public int RankLimit = 100;						// 排名上限
	/// <summary>
	/// Indexed by activity type minus one, so types count from 1.
	/// </summary>
	public List<ActivityStauts> activityStatusList = new List<ActivityStauts>();

    protected override void InitInfoPage()
    {
		Pool.GetComponent<UIEventListener>(btnJumpTimeSales).onClick = OnClickbtnJumpTimeSales;
		Pool.GetComponent<UIEventListener>(btnActivityRank).onClick = OnClickbtnActivityRank;
    }

    protected override void OnActivityTitleChange(int index)
    {
        currentindex = index;
        // Title and day names come from text keys built from the day index, e.g. day 3 reads
        // ACTIVITY_TITLE_3 and ACTIVITY_DAY_3; the day text is the activity name used for the
        // config lookup.
        string title_ot = "ACTIVITY_TITLE_" + index.ToString();
        if (txtActivityTitle != null)
        {
            txtActivityTitle.text = OTManager.instance.GetOT(title_ot);
        }

		string day_ot = "ACTIVITY_DAY_" + index.ToString();
        string activityName =  OTManager.instance.GetOT(day_ot);
		
		Activitycfg dayactivity = ManagerTemplate<ActivityManager>.instance.GetActivityDataByName(activityName);
		ActiveOpenServerInfo serverinfo = ManagerTemplate<ActivityManager>.instance.GetActivityServerInfoByDay(index);

        UpdateSevenDaysPage(dayactivity,serverinfo);
    }

	private void OnClickbtnJumpTimeSales(GameObject go)
	{
		ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Npc/CheaPanel",true,"1",0,null, 100);
	}
	private void OnClickbtnActivityRank(GameObject go)
	{
		int type = curInfo.type;
		activityrank.RequestRankInfo(type);
	}

	/// <summary>
	/// Updates the activity status.
	/// </summary>
	/// <param name="serverinfolist">Serverinfolist.</param>
	public void UpdateActivityStatus( List<ActiveOpenServerInfo> serverinfolist)
	{
		foreach(ActiveOpenServerInfo info in serverinfolist)
		{
			// Status 0 and 1 give the default look, 2 the active look, 3 and 4 the disabled look;
			// other values change nothing.
			switch(info.status)
			{
			case 0:
			case 1:
                activityStatusList[info.type-1].SetDefault();
				break;
			case 2:
                activityStatusList[info.type-1].SetActive();
				break;
			case 3:
			case 4:
                activityStatusList[info.type-1].SetDisable();
				break;
			}
		}

	}

	/// <summary>
	/// Updates the seven days page.
	/// </summary>
	/// <param name="dayactivity">Dayactivity.</param>
	/// <param name="serverinfo">Serverinfo.</param>
    public void UpdateSevenDaysPage(Activitycfg dayactivity, ActiveOpenServerInfo serverinfo)
    {
		curInfo = serverinfo;
		// The pool is built on first use with MaxRewardNum units, so a day's reward count must not
		// exceed that size.
		if (!isRewardListBuilt)
        {
            BuildRewardList();
            isRewardListBuilt = true;
        }

		if (dayactivity != null)
		{
			RewardScrollView.ResetPosition();
			for (int i = 0; i < dayactivity.rewards.Count; i++)
			{
				rewardUnitList[i].gameObject.SetActive(true);
				rewardUnitList[i].UpdateRewardUnit(dayactivity.rewards[i], TipsPlace);
			}
			// Units past the day's reward count are hidden so leftovers from an earlier day do not
			// show.
			for (int i = dayactivity.rewards.Count; i < rewardUnitList.Count; i++)
			{
				rewardUnitList[i].gameObject.SetActive(false);
			}
		}
		
		if (serverinfo !=null)
		{		
			// Begin, end and current server times are turned to strings and parsed by
			// TimeManager.GetTime.
			DateTime begin = TimeManager.GetTime(serverinfo.begin_time.ToString());
			DateTime end = TimeManager.GetTime(serverinfo.end_time.ToString());
			String begintime = OTManager.instance.GetOT("ACTIVITY_TIME_FORMAT_1", begin.Year.ToString() , begin.Month.ToString() , begin.Day.ToString() , begin.Hour.ToString() , begin.Minute.ToString());
			String endtime = OTManager.instance.GetOT("ACTIVITY_TIME_FORMAT_1", end.Year.ToString() , end.Month.ToString() , end.Day.ToString() , end.Hour.ToString() , end.Minute.ToString());
			DateTime servertime = TimeManager.GetTime(ManagerTemplate<TimeManager>.instance.CurServerTimeSec().ToString());
			StartCoroutine(SetActivityStatusTog(serverinfo.status));
		
			// Status 2 is the running state: the jump-button tween plays and the text adds the
			// days, hours and minutes left. Statuses 0, 1, 3 and 4 stop and reset the tween.
			switch(serverinfo.status)
			{
			case 0:
			case 1:
				tweenJumpTimeSales.enabled = false;
				tweenJumpTimeSales.ResetToBeginning();
				txtActivityTime.text = OTManager.instance.GetOT("ACTIVITY_STATUS_FORMAT_1", begintime, endtime);
				break;
			case 2:
				tweenJumpTimeSales.enabled = true;
				
				// Time left is the end time minus the current server time.
				TimeSpan surpluserTime = end - servertime;
				String surpluser = OTManager.instance.GetOT("ACTIVITY_TIME_FORMAT_2", surpluserTime.Days.ToString() , surpluserTime.Hours.ToString() , surpluserTime.Minutes.ToString());
				txtActivityTime.text = OTManager.instance.GetOT("ACTIVITY_STATUS_FORMAT_2", begintime, endtime, surpluser);
				break;
			case 3:
			case 4:
				tweenJumpTimeSales.enabled = false;
				tweenJumpTimeSales.ResetToBeginning();
				txtActivityTime.text = OTManager.instance.GetOT("ACTIVITY_STATUS_FORMAT_3", begintime, endtime);
				break;
			}
			
			UpdateActivityDetail(serverinfo);
		}
    }
	/// <summary>
	/// Waits 0.1 seconds before setting the toggle; status 0 shares toggle 1 and any other status
	/// picks the toggle at its own index, so togActivityStatus needs entries up to the highest
	/// status.
	/// </summary>
	private IEnumerator SetActivityStatusTog(int status)
	{
		yield return new WaitForSeconds(0.1f);
		if (status == 0)
		{
			status = 1;
		}
		togActivityStatus[status].value = true;
	}

	private void UpdateActivityDetail(ActiveOpenServerInfo serverinfo)
	{
		if (serverinfo != null)
        {
            txtFirstRankName.text = OTManager.instance.GetOT("ACTIVITY_FIRST_RANK_NAME", serverinfo.max_rank_name);

            // Value texts use keys suffixed with the activity type, e.g.
            // ACTIVITY_FIRST_RANK_VALUE_2 for type 2.
            string value_ot = "ACTIVITY_FIRST_RANK_VALUE_" + serverinfo.type.ToString();
            txtFirstRankValue.text = OTManager.instance.GetOT(value_ot, serverinfo.max_rank_data.ToString());
			
			// A rank of 0 or above the limit shows the hint text instead of a number.
			if (serverinfo.rank_me < RankLimit && serverinfo.rank_me != 0)
			{
				txtMyRank.text = OTManager.instance.GetOT("ACTIVITY_MY_RANK", serverinfo.rank_me.ToString());			
			}
			else if(serverinfo.rank_me > RankLimit || serverinfo.rank_me == 0)
			{
				string myrankstring = OTManager.instance.GetOT("ACTIVITY_RANK_HINT");
				txtMyRank.text = OTManager.instance.GetOT("ACTIVITY_MY_RANK", myrankstring);
			}
			string rank_value = "ACTIVITY_MY_RANK_VALUE_" + serverinfo.type.ToString();
			txtMyRankValue.text = OTManager.instance.GetOT(rank_value, serverinfo.rank_data.ToString());
        }
	}

    private void BuildRewardList()
    {
        if (RewardUnitTemplate != null)
        {
            for(int i = 0; i < ManagerTemplate<ActivityManager>.instance.MaxRewardNum; i++)
            {
                GameObject obj = NGUITools.AddChild(RewardUnitGrid.gameObject, RewardUnitTemplate, true);
                ActivityRewardUnit unit = obj.GetComponent<ActivityRewardUnit>();
                rewardUnitList.Add(unit);

				obj.SetActive(false);
            }
			
			// The grid is repositioned 0.1 seconds later through Invoke, which finds ReposReward
			// by its name.
			Invoke("ReposReward", 0.1f);
        }
    }

	private void ReposReward()
	{
		RewardUnitGrid.Reposition();
	}
}
