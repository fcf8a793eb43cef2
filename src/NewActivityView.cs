/*
 * Hosts the activity tab strip. Each toggle in toggleList pairs with the ClonePrefab at the same
 * index in cloneList, and that index is also cast to and from NewActivityManager.ActivityType, so
 * all three must stay in the same order. _Init hides every page and registers a red-point node for
 * each toggle. It also hooks toggle group 100, so checking a toggle shows its page and the
 * previously checked one is hidden. UpdatePanel refreshes toggle visibility and the page currently
 * shown, and CardShine sets the highlight from the manager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Config;
using PureMVC.Patterns;
using NetProtocol;

public class NewActivityView : Panel
{
	//界面
	public List<ActivityToggle> toggleList;
	public List<ClonePrefab> cloneList;
	public UIGrid grid;

	//卡蜡效果
	public GameObject nCardShine;

	private Dictionary<string, GameObject> panelDict;

	//初始化
	protected override void _Init ()
	{
		cloneList.ForEach (e => {
			e.gameObject.SetActive (false);
		});

		NewActivityManager info = NewActivityManager.instance;
		List<Tuple<NewActivityManager.ActivityType, bool , bool>> listState = info.GetActivityList (new List<NewActivityManager.ActivityType> (){
			NewActivityManager.ActivityType.GrowUp,
			NewActivityManager.ActivityType.FirstRecharge,
			NewActivityManager.ActivityType.Invent,
			NewActivityManager.ActivityType.Wing,
			NewActivityManager.ActivityType.Recharge,
			NewActivityManager.ActivityType.ContinueRecharge,
			NewActivityManager.ActivityType.AccumulativeRechargeAct,
			NewActivityManager.ActivityType.AccumulativeConsumeAct,
		});

		for (int i = 0; i < toggleList.Count; i++)
		{
			ActivityToggle toggle = toggleList[i];
			// Node keys are "NEW_ACTIVITY" plus the toggle index, and UpdateToggle and the toggle
			// callback look the nodes up again by that key.
			RedPointNode node = RedPointManager.instance.registerRedPoint ("NEW_ACTIVITY" + i, toggle.notice, "FunctionUnit" + 58);
		}

		ToggleBase.Register (100, e => {
			if (e.currentCheckedObject != null)
			{
				// FindIndex gives -1 when the object is not in toggleList, and cloneList[-1] would
				// then throw.
				int index = toggleList.FindIndex (toggle => toggle == e.currentCheckedObject);
				RedPointNode node = RedPointManager.instance.rootNode.getNode ("NEW_ACTIVITY" + index);
				if (node != null) node.OnRead ();

				NewActivityManager.instance.currentActivityViewType = (NewActivityManager.ActivityType)index;
				ClonePrefab prefab = cloneList [index];
				prefab.nTypePath = toggleList [index].path;
				prefab.gameObject.SetActive (true);
				NewActivityChild child = prefab.GetObject<NewActivityChild> (false);
			}

			if (e.lastCheckedObject != null)
			{
				int index = toggleList.FindIndex (toggle => toggle == e.lastCheckedObject);
				ClonePrefab prefab = cloneList [index];
				prefab.gameObject.SetActive (false);
			}
		});

		// With no function string the toggles and highlight are refreshed and the first tab is
		// opened.
		if (nFunString == string.Empty)
		{
			UpdateToggle (listState);
			CardShine ();
			toggleList [0].Trigger ();
			return;
		}

		UpdateToggle (listState);

		CardShine ();
	}

	public override void _FunPanel (string funType)
	{
		// funType must be a decimal tab index within toggleList; int.Parse throws on any other
		// text.
		int index = int.Parse (funType);
		toggleList [index].Trigger ();
	}

	public void UpdatePanel(List<Tuple<NewActivityManager.ActivityType, bool, bool>> activityList)
	{
		UpdateToggle (activityList);

		// The open page is refreshed only when the list reports its type.
		if (!activityList.Exists (e => e.Item1 == NewActivityManager.instance.currentActivityViewType))
			return;

		int index = (int)NewActivityManager.instance.currentActivityViewType;
		NewActivityChild panel = cloneList [index].GetObject<NewActivityChild> (false);
		panel.UpdatePanel ();

		CardShine ();
	}

	void UpdateToggle(List<Tuple<NewActivityManager.ActivityType, bool, bool>> activityList)
	{
		activityList.ForEach(e => {
			int index = (int)e.Item1;
			
			RedPointNode node = RedPointManager.instance.rootNode.getNode ("NEW_ACTIVITY" + index);
			// Item2 decides whether the tab and its red point are active, and Item3 sets the
			// red-point count to 1 or 0.
			if (e.Item2)
			{
				toggleList[index].gameObject.SetActive(true);

				node.active = true;
				node.updateNum (e.Item3 ? 1: 0);
			}
			else
			{
				node.active = false;
				toggleList[index].gameObject.SetActive(false);
			}
		});

		grid.Reposition ();
	}

	void CardShine()
	{
		if (NewActivityManager.instance.GetCardShine (1) || NewActivityManager.instance.GetCardShine (2))
		{
			nCardShine.SetActive (true);
		}
		else
		{
			nCardShine.SetActive (false);
		}
	}
}
