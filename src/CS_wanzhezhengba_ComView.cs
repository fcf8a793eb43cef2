/*
 * Builds a one-tab sub view for the camp-war honor time activity. Its single button toggles a
 * cloned container whose ClonePrefab path points at the CampActView prefab. Start clones the
 * button and container from the templates and hides the templates. OnEnable fetches the
 * CAMPWARHONOR_OPEN response from NewActivityManager on every show and reapplies visibility
 * through HideAct, then repositions the grid.
 */
using System.Collections.Generic;
using UnityEngine;
using NetProtocol;

public class CS_wanzhezhengba_ComView : UIViewBase {	
	public GameObject btnTmplet;
	public UIGrid btnGrid;
	public GameObject viewCon;
	public GameObject cloneTmplet;
	
	private MergeExpStateResp nMergeExpResp ;
	private TimeActivityInfoResp nCampActResp ;
	private string[] btnNameList = {"沙城争霸"};
	private string[] btnViewPathList = {"UI/Prefab/CombinedServiceAct/CampActView"};
	private List<UIButton> btnList = new List<UIButton>();
	private List<GameObject> viewList = new List<GameObject>();
	
	// Use this for initialization
	void Start () {
		GameObject nTemp = NGUITools.AddChild(btnGrid.gameObject,btnTmplet);
		nTemp.GetComponent<UIButton>().SetButtonLabel(btnNameList[0],true);
		btnList.Add(nTemp.GetComponent<UIButton>());
		GameObject nTempView = NGUITools.AddChild(viewCon,cloneTmplet);
		nTempView.GetComponent<ClonePrefab>().nTypePath = btnViewPathList[0];
		nTemp.GetComponent<UIToggledObjects>().activate.Add(nTempView);
		viewList.Add(nTempView);
		
		btnTmplet.SetActive(false);
		cloneTmplet.SetActive(false);
		HideAct();
		btnGrid.Reposition();
	}
	
	void OnEnable()
	{
		// The response is fetched again on each enable, so visibility follows the latest activity
		// data rather than the state at creation.
		nCampActResp = ManagerTemplate<NewActivityManager>.instance.GetAllTimeActivityResp((int)ActIndex.CAMPWARHONOR_OPEN);
		HideAct();
		btnGrid.Reposition();
	}
	
	private void HideAct()
	{
		if(btnList.Count > 0)
		{
			if(nCampActResp != null)
			{
				// A status of 0 or 5 hides both the tab and its view, and any other status shows
				// the tab. A null response also hides both. As in Start's ordering, the first
				// HideAct from OnEnable finds an empty btnList and does nothing.
				if(nCampActResp.time_act_info.status == 0 ||nCampActResp.time_act_info.status == 5)
				{
				    btnList[0].gameObject.SetActive(false);
					viewList[0].SetActive(false);
				}
				else
				{
					btnList[0].gameObject.SetActive(true);
				}
			}
			else
			{
				btnList[0].gameObject.SetActive(false);
				viewList[0].SetActive(false);
			}
		}
	}
	
	public override void BaseUpdateData (object da)
	{
		
	}
}
