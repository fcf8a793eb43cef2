/*
 * Keeps up to two cost lines cloned from the hidden template nItem: one for the currency cost and
 * one for the goods cost. SetInfo looks up a CfgReplace by the item's level and fills the lines
 * from the replace lists for index 0 or the extend lists for index 1. It hides unused lines,
 * repositions the grid and returns true only if every filled line is payable. When no config is
 * found, every line is hidden and the result is true.
 */
using UnityEngine;

using Config;
using System.Collections.Generic;

public class CraftPageRefreshCostView : MonoBehaviour {

	public GameObject nItem;

	public UIGrid nGrid;

	private List<CraftPageRefreshCostItem> CraftCostList = new List<CraftPageRefreshCostItem>();

	void Start()
	{
		// The template stays hidden; only its clones are shown.
		nItem.SetActive(false);
	}

	/// <summary>
	/// Hides the clones without destroying them, so later SetInfo calls reuse them.
	/// </summary>
	public void RestCostSlot()
	{
		for(int i =0;i<CraftCostList.Count;i++)
		{
			CraftCostList[i].gameObject.SetActive(false);
		}
	}

	public bool SetInfo(int index,InvGameItem item)
	{
		// item must be non-null, because its itemcfg.level is read straight away.
		Config.CfgReplace cfg = ManagerTemplate<CraftManager>.instance.GetCraftRefreshCfg(item.itemcfg.level);

		bool tmpleft = true;
		bool tmpright = true;
		bool isleftopen = false;
		bool isrightopen = false;
		if(cfg != null)
		{
			//洗炼
			if(index == 0)
			{
				if(cfg.replaceCurrencyCost.Count > 0)
				{
					GameObject tmpitem = null;
					CraftPageRefreshCostItem tmpclonecomp = null;

					// A clone is created only when the list is too short, and the list never grows
					// past two. If the currency list is empty on the first call, the goods line is
					// created at list index 0.
					if(CraftCostList.Count < 1)
					{
						tmpitem = (GameObject)Instantiate(nItem);
						// Clones take the template's parent, local position and scale so that
						// nGrid lays them out like the template.
						tmpitem.transform.parent = nItem.transform.parent;
						tmpitem.transform.localPosition = nItem.transform.localPosition;
						tmpitem.transform.localScale =  nItem.transform.localScale;
						tmpclonecomp = tmpitem.GetComponent<CraftPageRefreshCostItem>();
						CraftCostList.Add(tmpclonecomp);
					}
					else
					{
						tmpitem = CraftCostList[0].gameObject;
						tmpclonecomp = CraftCostList[0];
					}

					tmpitem.SetActive(true);
					tmpleft = tmpclonecomp.SetInfo(1,cfg);
					isleftopen = true;
				}

				if(cfg.replaceGoodsCost.Count > 0)
				{
					GameObject tmpitem = null;
					CraftPageRefreshCostItem tmpclonecomp = null;
					
					if(CraftCostList.Count < 2)
					{
						tmpitem = (GameObject)Instantiate(nItem);
						tmpitem.transform.parent = nItem.transform.parent;
						tmpitem.transform.localPosition = nItem.transform.localPosition;
						tmpitem.transform.localScale =  nItem.transform.localScale;
						tmpclonecomp = tmpitem.GetComponent<CraftPageRefreshCostItem>();
						CraftCostList.Add(tmpclonecomp);
					}
					else
					{
						tmpitem = CraftCostList[1].gameObject;
						tmpclonecomp = CraftCostList[1];
					}
					
					tmpitem.SetActive(true);
					tmpright = tmpclonecomp.SetInfo(2,cfg);
					isrightopen = true;
				}
			}
			//转移
			else if(index == 1)
			{
				if(cfg.extendCurrencyCost.Count > 0)
				{
					GameObject tmpitem = null;
					CraftPageRefreshCostItem tmpclonecomp = null;
					
					if(CraftCostList.Count < 1)
					{
						tmpitem = (GameObject)Instantiate(nItem);
						tmpitem.transform.parent = nItem.transform.parent;
						tmpitem.transform.localPosition = nItem.transform.localPosition;
						tmpitem.transform.localScale =  nItem.transform.localScale;
						tmpclonecomp = tmpitem.GetComponent<CraftPageRefreshCostItem>();
						CraftCostList.Add(tmpclonecomp);
					}
					else
					{
						tmpitem = CraftCostList[0].gameObject;
						tmpclonecomp = CraftCostList[0];
					}
					
					tmpitem.SetActive(true);
					tmpleft = tmpclonecomp.SetInfo(3,cfg);
					isleftopen = true;
				}
				
				if(cfg.extendGoodsCost.Count > 0)
				{
					GameObject tmpitem = null;
					CraftPageRefreshCostItem tmpclonecomp = null;
					
					if(CraftCostList.Count < 2)
					{
						tmpitem = (GameObject)Instantiate(nItem);
						tmpitem.transform.parent = nItem.transform.parent;
						tmpitem.transform.localPosition = nItem.transform.localPosition;
						tmpitem.transform.localScale =  nItem.transform.localScale;
						tmpclonecomp = tmpitem.GetComponent<CraftPageRefreshCostItem>();
						CraftCostList.Add(tmpclonecomp);
					}
					else
					{
						tmpitem = CraftCostList[1].gameObject;
						tmpclonecomp = CraftCostList[1];
					}
					
					tmpitem.SetActive(true);
					tmpright = tmpclonecomp.SetInfo(4,cfg);
					isrightopen = true;
				}
			}
		}

		if(CraftCostList.Count == 1)
		{
			// With one clone, that clone may hold either cost, so it shows if either line was
			// filled.
			CraftCostList[0].gameObject.SetActive(isleftopen?true:isrightopen);
		}
		else if(CraftCostList.Count == 2)
		{
			CraftCostList[0].gameObject.SetActive(isleftopen);
			CraftCostList[1].gameObject.SetActive(isrightopen);
		}

		nGrid.Reposition();

		// True only when both line results are true; a line that was not filled counts as true.
		bool result = tmpleft?tmpright:false;

		return result;
	}
}
