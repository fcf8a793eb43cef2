/*
 * Tab panel for the combined-server activities. On first init it clones four buttons and four view
 * containers from templates, linking each button through UIToggledObjects to the container whose
 * ClonePrefab path holds that tab's prefab. _FunPanel takes a tab index as a string and selects
 * that tab. It then lets HideAct hide tabs whose activities are not available and falls back to
 * the first visible tab. btnList and viewList stay index-aligned, so a tab and its view share one
 * index.
 */
using System.Collections.Generic;
using UnityEngine;
using NetProtocol;

public class CombinedServiceActComPanel : Panel {
	public GameObject btnTmplet;
	public UIGrid btnGrid;
	public GameObject viewCon;
	public GameObject cloneTmplet;
	
	private string[] btnNameList = {"合服大比拼","王者争霸","合服有礼","合服商城"};
	private string[] btnViewPathList = {"UI/Prefab/ExcitingAct/OpenServicePanel","UI/Prefab/CombinedServiceAct/CS_wanzhezhengba_ComView",
		"UI/Prefab/CombinedServiceAct/CS_hefuyouli_ComView","UI/Prefab/ExcitingAct/GoldInvestment"};
	private List<UIButton> btnList = new List<UIButton>();
	private List<GameObject> viewList = new List<GameObject>();
	
	// Use this for initialization
	protected override void _FirstInit () {
		// The four blocks below differ only in their index, so btnNameList and btnViewPathList
		// must keep the same length and order for each label to match its view.
		GameObject nTemp = NGUITools.AddChild(btnGrid.gameObject,btnTmplet);
		nTemp.GetComponent<UIButton>().SetButtonLabel(btnNameList[0],true);
		btnList.Add(nTemp.GetComponent<UIButton>());
		GameObject nTempView = NGUITools.AddChild(viewCon,cloneTmplet);
		nTempView.GetComponent<ClonePrefab>().nTypePath = btnViewPathList[0];
		nTemp.GetComponent<UIToggledObjects>().activate.Add(nTempView);
		viewList.Add(nTempView);
		
		GameObject nTemp1 = NGUITools.AddChild(btnGrid.gameObject,btnTmplet);
		nTemp1.GetComponent<UIButton>().SetButtonLabel(btnNameList[1],true);
		btnList.Add(nTemp1.GetComponent<UIButton>());
		GameObject nTempView1 = NGUITools.AddChild(viewCon,cloneTmplet);
		nTempView1.GetComponent<ClonePrefab>().nTypePath = btnViewPathList[1];
		nTemp1.GetComponent<UIToggledObjects>().activate.Add(nTempView1);
		viewList.Add(nTempView1);
		
		GameObject nTemp2 = NGUITools.AddChild(btnGrid.gameObject,btnTmplet);
		nTemp2.GetComponent<UIButton>().SetButtonLabel(btnNameList[2],true);
		btnList.Add(nTemp2.GetComponent<UIButton>());
		GameObject nTempView2 = NGUITools.AddChild(viewCon,cloneTmplet);
		nTempView2.GetComponent<ClonePrefab>().nTypePath = btnViewPathList[2];
		nTemp2.GetComponent<UIToggledObjects>().activate.Add(nTempView2);
		viewList.Add(nTempView2);
		
		GameObject nTemp3 = NGUITools.AddChild(btnGrid.gameObject,btnTmplet);
		nTemp3.GetComponent<UIButton>().SetButtonLabel(btnNameList[3],true);
		btnList.Add(nTemp3.GetComponent<UIButton>());
		GameObject nTempView3 = NGUITools.AddChild(viewCon,cloneTmplet);
		nTempView3.GetComponent<ClonePrefab>().nTypePath = btnViewPathList[3];
		nTemp3.GetComponent<UIToggledObjects>().activate.Add(nTempView3);
		viewList.Add(nTempView3);
		
		btnTmplet.SetActive(false);
		cloneTmplet.SetActive(false);
		btnGrid.Reposition();
		
	}
	
	public override void _FunPanel (string funType)
	{
		// funType must be a decimal integer, because int.Parse throws otherwise. An index past the
		// last tab selects nothing here and is left to the fallback loop.
		int nIndex = int.Parse(funType);
		if(nIndex < btnList.Count)
		{
			btnList[nIndex].GetComponent<UIToggle>().value = true;
		}
		HideAct();
		// After hiding, if the asked tab is hidden, selects the first visible tab, so the view never stays on a hidden one.
		for(int i=0 ; i < btnList.Count && (nIndex >= btnList.Count || !btnList[nIndex].gameObject.activeInHierarchy);i++)
		{
			// For example, funType "2" while merge experience is not in progress: tab 2 gets
			// hidden and tab 0 is always hidden. Tab 1 is then chosen if the camp response exists;
			// otherwise no tab is selected, since tab 3 is hidden too.
			if(btnList[i].gameObject.activeInHierarchy)
			{
				btnList[i].GetComponent<UIToggle>().value = true;
				break;
			}
		}

		// Reposition runs after the visibility changes so the grid lays out the current set of
		// buttons.
		btnGrid.Reposition();
	}
	
	void HideAct()
	{
		if(btnList.Count > 0)
		{
			// After HideAct, tabs 0 and 3 are always hidden, so only tabs 1 and 2 can remain
			// visible.
			btnList[0].gameObject.SetActive(false);
			viewList[0].SetActive(false);
		}
		if(btnList.Count > 1)
		{
			// Tab 1 depends only on whether a camp activity response exists. Its own view,
			// CS_wanzhezhengba_ComView, additionally checks the response status.
			if(ManagerTemplate<NewActivityManager>.instance.GetAllTimeActivityResp((int)ActIndex.CAMPWARHONOR_OPEN) == null)
			{
				btnList[1].gameObject.SetActive(false);
				viewList[1].SetActive(false);
			}
			else
			{
				btnList[1].gameObject.SetActive(true);
			}
		}
		if(btnList.Count > 2)
		{
			// Tab 2 uses the same rule as CS_hefuyouli_ComView: it is visible only while the
			// merge-experience state equals ActState.ACT_IN.
			if(ManagerTemplate<NewActivityManager>.instance.nMergeExpResp == null)
			{
				btnList[2].gameObject.SetActive(false);
				viewList[2].SetActive(false);
			}
			else
			{
				if(ManagerTemplate<NewActivityManager>.instance.nMergeExpResp.state == (int)ActState.ACT_IN)
				{
					btnList[2].gameObject.SetActive(true);
				}
				else
				{
					btnList[2].gameObject.SetActive(false);
					viewList[2].SetActive(false);
				}
			}
		}
		if(btnList.Count > 3)
		{
			btnList[3].gameObject.SetActive(false);
			viewList[3].SetActive(false);
		}
	}
	
}
