/*
 * Keeps a grid of material slot objects and a parallel list of items of fixed length
 * maxMaterialCount. Start builds all slot objects hidden from the template and then loads type 1.
 * RefreshStorage empties every item entry and hides all slots, gets the items of the requested
 * type from ItemManager, shows enough slots for them, and writes each item into the list at its
 * index through Replace.
 */
using System.Collections.Generic;
using UnityEngine;

public class MeterialStorage : MonoBehaviour {

	public GameObject template;

	private bool isBuilded;

	public  UIGrid slotgrid;

	public int maxMaterialCount = 64;

	private List<InvGameItem> mMaterials = new List<InvGameItem>();
	private List<SkillMeterialSlot> materialSlotlist = new List<SkillMeterialSlot>();

	/// <summary>
	/// The getter pads the list with nulls up to maxMaterialCount, so any index below that count is
	/// valid. Raising maxMaterialCount later pads the list further on the next read.
	/// </summary>
	public List<InvGameItem> materials
	{
		get
		{
			while(mMaterials.Count < maxMaterialCount)
			{
				mMaterials.Add(null);
			}
			return mMaterials;
		}
	}

	public InvGameItem GetItem(int slot)
	{
		if(slot < materials.Count)
		{
			return mMaterials[slot];
		}
		else
		{
			return null;
		}
	}

	void Start () 
	{
		BuildStorage();
		RefreshStorage(1);
	}

	private void BuildStorage()
	{
		if(template != null)
		{
			for(int i = 0; i < maxMaterialCount; ++i)
			{
				GameObject go = NGUITools.AddChild(slotgrid.gameObject, template);
				SkillMeterialSlot texSlot = go.GetComponent<SkillMeterialSlot>();

				if(texSlot != null)
				{
					texSlot.slot = i;
				}

				materialSlotlist.Add(texSlot);
				go.SetActive(false);
			}
			slotgrid.Reposition();
			isBuilded = true;
		}
	}

	/// <summary>
	/// Replace returns the item that was in the slot. For an index at or above maxMaterialCount it
	/// stores nothing and returns the item passed in.
	/// </summary>
	public InvGameItem Replace(int slot, InvGameItem item)
	{
		if(slot < maxMaterialCount)
		{
			InvGameItem ret =  materials[slot];
			materials[slot] = item;

			return ret;
		}
		return item;
	}

	public void RefreshStorage(int type)
	{
		if(isBuilded)
		{
			ClearStorage();

			List<InvGameItem> splitList = ManagerTemplate<ItemManager>.instance.GetItemlistByType(type);
			// At least 25 slots are shown. Beyond that, count plus count % 5 slots are shown, for
			// example 28 items give 28 + 3 = 31.
			int totalslot = 25;
			if(splitList.Count + splitList.Count % 5 > totalslot)
			{
				totalslot = splitList.Count + splitList.Count % 5;
			}
			// Only as many slots as materialSlotlist holds are shown.
			for(int j = 0; j < totalslot && j < materialSlotlist.Count; j++)
			{
				materialSlotlist[j].gameObject.SetActive(true);
			}
			slotgrid.Reposition();
			for(int i = 0; i < splitList.Count; ++i)
			{
				Replace(i, splitList[i]);
			}
		}
	}

	public void ClearStorage()
	{
		for(int i = 0; i < maxMaterialCount; ++i)
		{
			  Replace(i, null);
		}

		foreach(SkillMeterialSlot sl in materialSlotlist)
		{
			sl.gameObject.SetActive(false);
		}
	}
}
