/*
 * Fills the list for activity 1 with one row per open-server reward entry, and places the rows
 * whose reward HasAward reports true after all the others.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using NetProtocol;

public class NewActivityLevelPanel : NewActivityChild
{
	public PoolViewItem poolLevelItems;

	protected override void OnUpdatePanel ()
	{
		poolLevelItems.Init ();
		ActivityInfo info = NewActivityManager.instance.GetActivityInfo (1);

		List<Tuple<Config.AcitivityConditionData, ActivityReward>> buffer = new List<Tuple<Config.AcitivityConditionData, ActivityReward>> ();
		NewActivityManager.instance.OpenServerListReward.ForEach (e => {
			ActivityReward reward = NewActivityManager.instance.GetActivityReward (info, e.id);	
			// These entries wait in buffer so they land at the end in their original relative
			// order; for entries A, B, C with only B awarded, the rows come out A, C, B.
			if (NewActivityManager.instance.HasAward (reward))
			{
				buffer.Add (Tuple<Config.AcitivityConditionData, ActivityReward>.Create (e, reward));
			}
			else
			{
				ActivityLevelItem item = poolLevelItems.Add<ActivityLevelItem> ();
				item.SetInfo (e, reward, 1);
			}
		});

		buffer.ForEach (e => {
			ActivityLevelItem item = poolLevelItems.Add<ActivityLevelItem> ();
			item.SetInfo (e.Item1, e.Item2 , 1);
		});

		poolLevelItems.Reposition ();
	}
}
