/*
 * Shows accumulated recharge progress and its rewards. UpdateBar places one marker per threshold
 * across the bar and fills the bar by the thresholds reached. UpdateItems lists the rewards of
 * activity 3, with awarded ones moved to the end.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using NetProtocol;
using Config;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class NewRechargeSumPanel : NewActivityChild
{
	public UILabel content;
	public PoolViewItem poolItems;
	public PoolViewItem poolHoles;
	public UIProgressBar bar;
	public UIButton recharge;

	void Awake()
	{
		Pool.GetComponent<UIEventListener> (recharge).onClick = e => {
			Facade.Instance.SendNotification("recharge_show_panel");
		};
	}

	protected override void OnUpdatePanel ()
	{
		UpdateBar ();
		
		UpdateItems ();
	}

	void UpdateBar()
	{
		if (NewActivityManager.instance.ARR == null)
			return;
		
		poolHoles.Init ();
		
		int amount = NewActivityManager.instance.ARR.amount;
		
		UISprite barBg = bar.GetComponent<UISprite> ();
		
		int totoalWidth = barBg.width;
		
		// Only entries whose reward type is not "n" get a marker, and there must be at least one,
		// since the width and the fill are divided by count.
		List<AcitivityConditionData> list = NewActivityManager.instance.RechargeSumListReward.FindAll (e => e.rewardType.value != "n");
		
		int count = list.Count;
		
		int delta = totoalWidth / count;
		
		float barDelta = 1f / count;

		float barValue = 0;
		
		int lastValue = 0;
		
		// Markers sit at -width + delta·k for k = 1..count; with a width of 300 and three
		// thresholds they land at -200, -100 and 0.
		int nextX = - totoalWidth + delta;
		
		list.ForEach (e => {
			int value = e.conditions [0].value;
			
			ActivityRechargeHole item = poolHoles.Add<ActivityRechargeHole>();
			
			bool isFull = amount >= value;
			
			item.Init (value, isFull);
			
			Vector3 pos = item.transform.localPosition;
			
			pos = new Vector3 (nextX, pos.y, pos.z);
			
			nextX += delta;
			
			item.transform.localPosition = pos;

			if(isFull)
			{
				barValue += barDelta;
			}
			else
			{
				// The first unreached threshold adds the reached share of its segment, and later
				// ones add nothing because lastValue then exceeds amount. For thresholds 100, 200
				// and 500 with an amount of 300, the fill is 1/3 + 1/3 + (100/300)·(1/3) = 7/9.
				if(amount >= lastValue)
				{
					barValue += (amount - lastValue) * barDelta / (value - lastValue);
				}
			}
			
			lastValue = value;
		});
		
		bar.value = barValue;
		
		content.text = amount.ToString ();
		
		poolHoles.Reposition ();
	}

	void UpdateItems()
	{
		poolItems.Init ();
		
		ActivityInfo info = NewActivityManager.instance.GetActivityInfo (3);
		
		List<Tuple<AcitivityConditionData, ActivityReward>> buffer = new List<Tuple<AcitivityConditionData, ActivityReward>> ();
		
		NewActivityManager.instance.RechargeSumListReward.ForEach (e => {
			ActivityReward reward = NewActivityManager.instance.GetActivityReward(info, e.id);	
			if (NewActivityManager.instance.HasAward (reward))
			{
				buffer.Add (Tuple<AcitivityConditionData, ActivityReward>.Create (e, reward));
			}
			else
			{
				ActivityLevelItem item = poolItems.Add<ActivityLevelItem> ();
				item.SetInfo (e, reward, 3);
			}
		});
		
		buffer.ForEach (e => {
			ActivityLevelItem item = poolItems.Add<ActivityLevelItem> ();
			item.SetInfo (e.Item1, e.Item2, 3);
		});
		
		poolItems.Reposition ();
	}
}
