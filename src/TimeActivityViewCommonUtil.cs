/*
 * Helpers without state, shared by the time-activity views. setIntroduce looks up the activity
 * response and config by id. It fills the title, description and date range, then either the
 * player's progress (for ranking activities) or the remaining time. It returns the response so the
 * caller can render the rewards. SetInfo turns the response's rewards into rows by cloning a
 * template row and reusing earlier clones by index.
 */
using Config;
using PrireLin.Managers;
using NetProtocol;
using System.Collections.Generic;
using UnityEngine;

public class TimeActivityViewCommonUtil
{
	/// <summary>
	/// Returns the response even when its config is missing, in which case no label is touched.
	/// </summary>
	public TimeActivityInfoResp setIntroduce(int actId, UILabel title, UILabel desc, UILabel timeDesc, UILabel myRankName, UILabel myRank, UISprite mySprite, UIButton rankInfo, UIButton shopLink, UILabel shopName)
	{
		TimeActivityInfoResp allTimeActivityResp = ManagerTemplate<NewActivityManager>.instance.GetAllTimeActivityResp(actId);
		CfgActivityActivityData cfgActivityActivityData = null;
		if (allTimeActivityResp != null)
		{
			cfgActivityActivityData = ManagerTemplate<NewActivityManager>.instance.GetTimeActConfigByID(allTimeActivityResp.time_act_info.id);
			if (cfgActivityActivityData != null)
			{
				title.text = cfgActivityActivityData.name;
				desc.text = cfgActivityActivityData.desc;
				// The times are in seconds, and multiplying by 1000L turns them into long
				// milliseconds before formatting.
				string date = TimeManager.GetDate(allTimeActivityResp.time_act_info.start_time * 1000L, true);
				string date2 = TimeManager.GetDate(allTimeActivityResp.time_act_info.end_time * 1000L, true);
				string text = string.Empty;
				timeDesc.text = date + " ~ " + date2 + "截止";
				if (isRank(actId))
				{
					rankInfo.gameObject.SetActive(true);
					myRankName.text = getLabelName(cfgActivityActivityData.type, cfgActivityActivityData.subType);
					myRank.text = allTimeActivityResp.time_act_info.progress.ToString();
				}
				else
				{
					rankInfo.gameObject.SetActive(false);
					myRankName.text = "剩余时间：";
					// Remaining time is end_time minus the current server time. For example, end
					// 1000 and now 940 give 60 s to TimeFormat_Short, while zero or less shows the
					// ended text.
					long num = allTimeActivityResp.time_act_info.end_time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
					text = ((num <= 0) ? "活动已结束" : ManagerTemplate<TimeManager>.instance.TimeFormat_Short((int)num).ToString());
					myRank.text = text;
				}
				// This only hides the shop button. A configured address leaves the button in
				// whatever state it already had.
				if (cfgActivityActivityData.shopAddress == null || cfgActivityActivityData.shopAddress.Equals("null"))
				{
					shopLink.gameObject.SetActive(false);
				}
				return allTimeActivityResp;
			}
		}
		return allTimeActivityResp;
	}

	public void SetInfo(TimeActivityInfoResp Resp, GameObject nItem, List<GodArmorRankItem> nItemList)
	{
		List<TimeActivityReward> reward = getReward(Resp);
		int i = 0;
		for (int count = reward.Count; i < count; i++)
		{
			TimeActivityRewardData tacReward = ManagerTemplate<NewActivityManager>.instance.GetTimeActRewardConfigByID(reward[i].reward_id);
			// A reward with no config is skipped, but i still advances, so later rows keep the
			// position and cached slot of their own index.
			if (tacReward == null)
			{
				continue;
			}
			GameObject itemObj = null;
			GodArmorRankItem godArmorRankItem = null;
			if (i >= nItemList.Count)
			{
				Vector3 localPosition = nItem.transform.localPosition;
				// A new row steps 145 units down per index from the template, so index 3 sits 435
				// units below it.
				localPosition.y -= 145 * i;
				itemObj = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)nItem);
				godArmorRankItem = itemObj.GetComponent<GodArmorRankItem>();
				itemObj.transform.parent = nItem.transform.parent;
				itemObj.transform.localScale = nItem.transform.localScale;
				itemObj.transform.localPosition = localPosition;
				nItemList.Add(godArmorRankItem);
			}
			else
			{
				itemObj = nItemList[i].gameObject;
				godArmorRankItem = nItemList[i];
			}
			itemObj.SetActive(true);
			// Each row receives the reward config, the server's reward entry, the current progress
			// and the activity id.
			godArmorRankItem.SetInfo(tacReward, reward[i], Resp.time_act_info.progress, Resp.time_act_info.id);
		}
	}

	private List<TimeActivityReward> getReward(TimeActivityInfoResp resp)
	{
		List<TimeActivityReward> list = new List<TimeActivityReward>();
		TimeActivityReward[] rewards = resp.time_act_info.rewards;
		foreach (TimeActivityReward item in rewards)
		{
			list.Add(item);
		}
		return list;
	}

	private bool isRank(int actId)
	{
		CfgActivityActivityData timeActConfigByID = ManagerTemplate<NewActivityManager>.instance.GetTimeActConfigByID(actId);
		// way 4 marks a ranking activity. A missing config is not checked here.
		if (timeActConfigByID.way == 4)
		{
			return true;
		}
		return false;
	}

	public string getShopPanel(int actId)
	{
		CfgActivityActivityData timeActConfigByID = ManagerTemplate<NewActivityManager>.instance.GetTimeActConfigByID(actId);
		return timeActConfigByID.shopAddress;
	}

	/// <summary>
	/// Returns the second label for the type/subType pairs (5, 9), (6, 11) and (7, 13), and the
	/// default label for every other pair.
	/// </summary>
	private string getLabelName(int type, int subType)
	{
		string result = "我的排行：";
		if (type == 5 && subType == 9)
		{
			result = "我的次数：";
		}
		else if (type == 6 && subType == 11)
		{
			result = "我的次数：";
		}
		else if (type == 7 && subType == 13)
		{
			result = "我的次数：";
		}
		return result;
	}
}
