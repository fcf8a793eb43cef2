/*
 * Shows the first-recharge reward panel for gift 10001. On each init, the buttons switch between
 * recharge and claim according to the gift's state. Only on the first init of the run, the reward
 * slots are filled, first from the gift's item list and then from its value list. Button clicks
 * only send facade notifications, so the panel never changes gift state itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Config;
using UnityEngine;
using PureMVC.Patterns;
//////////////////////////////////////////////////////////////
// 首充奖励
public class FirstRecharge : Panel
{
	public UIButton closeButton;
	public UIButton recharge;
	public UIButton getAward;

	private List<TaskAwardItem> _taskAwardItemList = null;
	public List<ClonePrefab> cloneTaskAwardItemList;
	
	/// <summary>
	/// Built lazily on first read, taking one TaskAwardItem from each clone entry in order, so slot
	/// order follows cloneTaskAwardItemList.
	/// </summary>
	private List<TaskAwardItem> taskAwardItemList
	{
		get
		{
			if (null == _taskAwardItemList)
			{
				_taskAwardItemList = new List<TaskAwardItem>();
				cloneTaskAwardItemList.ForEach(e =>
				                               {
					_taskAwardItemList.Add(e.GetObject<TaskAwardItem>(true));
				});
			}
			return _taskAwardItemList;
		}
	}
	
	/// <summary>
	/// Static, so slot filling below runs once per process; later inits only refresh which button
	/// is visible.
	/// </summary>
	static bool isInit = false;
	protected override void _Init()
	{
		Pool.GetComponent<UIEventListener>(closeButton).onClick = OnClose;
		Pool.GetComponent<UIEventListener>(recharge).onClick = OnRecharge;
		Pool.GetComponent<UIEventListener>(getAward).onClick = OnGetAward;
		// A claimable gift shows the claim button in place of recharge; every other state shows
		// recharge.
		if (ManagerTemplate<GiftManager>.instance.GetGiftState(10001) == GiftManager.GiftState.CAN_GET)
		{
			recharge.gameObject.SetActive(false);
			getAward.gameObject.SetActive(true);
		}
		else
		{
			recharge.gameObject.SetActive(true);
			getAward.gameObject.SetActive(false);
		}
		
		if (isInit)
			return;
		isInit = true;
		
		GiftData data = ManagerTemplate<GiftManager>.instance.GetData(10001);
		if (data == null)
			return;
		
		int k = 0;
		ItemReward itemData;
		TaskAwardItem item;
		for (int i=0; i<data.itemList.Count; ++i)
		{
			itemData = data.itemList[i];
			Goodscfg goodsCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(itemData.gid);
			// Only items for career 0 or the player's own career take a slot; the rest are skipped
			// without using one.
			if (goodsCfg.career == 0 
			    || goodsCfg.career == PlayerManager.me.career)
			{
				item = taskAwardItemList[k];
				item.IsShowTips = true;
				item.IsShowName = false;
				item.SetData(itemData);
				
				k++;
				// Returning here also skips the value list, e.g. 4 slots and 4 matching items
				// leave no room for values.
				if (k>=taskAwardItemList.Count)
					return;
			}
		}
		
		// Values continue from slot k, right after the last item placed.
		for (int i=0; i<data.valueList.Count; ++i)
		{
			item = taskAwardItemList[k];
			item.IsShowTips = true;
			item.IsShowName = false;
			item.SetData(data.valueList[i]);
			
			k++;
			if (k>=taskAwardItemList.Count)
				break;
		}
	}

	private void OnGetAward(GameObject go)
	{
		Facade.Instance.SendNotification(GiftCommand.NAME, 10001, "get_gift_req");
	}

	private void OnRecharge(GameObject go)
	{
		Facade.Instance.SendNotification("recharge_show_panel");
	}

	private void OnClose(GameObject go)
	{
		Facade.Instance.SendNotification("gift_show_first_recharge_panel");
	}
}
