/*
 * Builds a one-tab sub view whose button, when toggled, activates a cloned container that loads
 * the world experience view prefab by path. Start creates the button and the container from the
 * templates. OnEnable rereads the merge-experience state from NewActivityManager each time the
 * view shows. HideAct shows the tab only while that state equals ActState.ACT_IN; otherwise it
 * hides both the tab and its container, so an open view cannot outlive the activity.
 */
using System.Collections.Generic;
using UnityEngine;
using NetProtocol;

public class CS_hefuyouli_ComView : UIViewBase {
	public GameObject btnTmplet;
	public UIGrid btnGrid;
	public GameObject viewCon;
	public GameObject cloneTmplet;
	
	private MergeExpStateResp nMergeExpResp ;
	private TimeActivityInfoResp nCampActResp ;
	private string[] btnNameList = {"世界经验"};
	private string[] btnViewPathList = {"UI/Prefab/CombinedServiceAct/WorldExpView"};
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
		
		// The templates are hidden after cloning so they do not show as an extra button or
		// container next to the copies.
		btnTmplet.SetActive(false);
		cloneTmplet.SetActive(false);
		HideAct();
		btnGrid.Reposition();
	}
	
	void OnEnable()
	{
		nMergeExpResp = ManagerTemplate<NewActivityManager>.instance.nMergeExpResp;
		HideAct();
		btnGrid.Reposition();
	}
	
	private void HideAct()
	{
		// On first activation Unity runs OnEnable before Start, so btnList is still empty and this
		// guard skips the work. Start then calls HideAct again with the state OnEnable already
		// fetched.
		if(btnList.Count > 0)
		{
			if(nMergeExpResp != null)
			{
				if(nMergeExpResp.state == (int)ActState.ACT_IN)
				{
					btnList[0].gameObject.SetActive(true);
				}
				else
				{
					btnList[0].gameObject.SetActive(false);
					viewList[0].SetActive(false);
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
