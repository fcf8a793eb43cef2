/*
 * Base panel for activities that show up to four reward slots and a claim button. _Init wires the
 * close and claim buttons to the virtual _ClosePanel and _GetReward hooks, builds the slots once,
 * and only then calls _SubInit. This order means a subclass's _SubInit already finds the slots in
 * place.
 */
using System;
using System.Collections.Generic;
using NetProtocol;
using UnityEngine;

public class TakeRewardActivityView : Panel
{
	public GameObject RewardTemplate;

	public UIButton btnClose;

	public UIButton btnGetReward;

	public UIGrid grid;

	public GameObject tipsPlace;

	/// <summary>
	/// Guards BuildRewardList so that running _Init again does not add more slots.
	/// </summary>
	private bool isbuild;

	private readonly int maxrewardnum = 4;

	private List<CommonItemSlot> rewardslotlist = new List<CommonItemSlot>();

	protected override void _Init()
	{
		// btnClose may be left unassigned, while btnGetReward is used without a check.
		if (btnClose != null)
		{
			Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;
		}
		Pool.GetComponent<UIEventListener>(btnGetReward).onClick = OnClickbtnGetReward;
		BuildRewardList();
		_SubInit();
	}

	private void OnClickbtnClose(GameObject go)
	{
		_ClosePanel();
	}

	private void OnClickbtnGetReward(GameObject go)
	{
		_GetReward();
	}

	private void BuildRewardList()
	{
		if (isbuild)
		{
			return;
		}
		for (int i = 0; i < maxrewardnum; i++)
		{
			GameObject slotObject = NGUITools.AddChild(grid.gameObject, RewardTemplate);
			CommonItemSlot slot = slotObject.GetComponent<CommonItemSlot>();
			rewardslotlist.Add(slot);
		}
		grid.Reposition();
		isbuild = true;
	}

	/// <summary>
	/// Fills the slots in order and clears any slot past the end of the list with id 0 and no tips
	/// anchor. With 2 items, slots 0–1 are filled and slots 2–3 are cleared. Items beyond the
	/// fourth are not shown.
	/// </summary>
	public void FillRewardList(List<InvGameItem> itemlist)
	{
		for (int i = 0; i < rewardslotlist.Count; i++)
		{
			if (i < itemlist.Count)
			{
				rewardslotlist[i].UpdateSlotWithLocalNameLabel(itemlist[i].itemcfg.id, itemlist[i].total, tipsPlace, true);
			}
			else
			{
				rewardslotlist[i].UpdateSlotWithLocalNameLabel(0L, 0, null, false);
			}
		}
	}

	protected virtual void _SubInit()
	{
	}

	protected virtual void _ClosePanel()
	{
	}

	protected virtual void _GetReward()
	{
	}
}
