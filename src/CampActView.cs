/*
 * Shows the camp-war honor time activity. On each enable it looks up the activity response and its
 * config from NewActivityManager, writes the description and date-range text, and builds one
 * CampActItem row per reward config. Rows are cloned once from the hidden nItem template and
 * reused by index on later enables. The goto button opens the camp war honor panel and passes a
 * CloseParam naming the combined-service panel and a function tab index.
 */
using System.Collections.Generic;
using UnityEngine;
using NetProtocol;
using Config;

public class CampActView : UIViewBase {
	public UILabel nTimetxt;
	public UILabel nDestxt;
	public UILabel nSubDestxt;
	public UIButton nGotoBt;
	public GameObject nItem;
	public UIScrollView nScroll;
	
	private CfgActivityActivityData cfg;
	private TimeActivityInfoResp Resp;
	private List<CampActItem> nItemList = new List<CampActItem>();
	
	// Use this for initialization
	void Start () {
		nItem.SetActive(false);
		Pool.GetComponent<UIEventListener>(nGotoBt).onClick = GotoCampPanel;
	}
	
	private void GotoCampPanel(GameObject go)
	{
		// isOpenUI(23) gates the jump; when it returns false, only a tip is shown.
		if(ManagerTemplate<PlayerManager>.instance.isOpenUI(23))
		{
			CloseParam param = new CloseParam();
			param.name = "UI/Prefab/ExcitingAct/OpenServiceComPanel";
			param.funEx = ((int)FuncOpenItemIds.IND_EXTRA_3).ToString();
			ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/CampWar/CampWarHonorPanel",true,"",1,param);
		}
		else
		{
			TipsManager.ShowTip("该功能暂未开启.");
		}
	}
	
	void OnEnable()
	{
		Resp = ManagerTemplate<NewActivityManager>.instance.GetAllTimeActivityResp((int)ActIndex.CAMPWARHONOR_OPEN);
		if(Resp != null)
		{
		    cfg = ManagerTemplate<NewActivityManager>.instance.GetTimeActConfigByID(Resp.time_act_info.id);
		}
		if(cfg != null && Resp!=null)
		{
		    nDestxt.text = cfg.timeDesc;
		    nSubDestxt.text = cfg.desc;
		    // The response's start and end times are multiplied by 1000 before TimeManager.GetDate
		    // formats them.
		    string sBTime = TimeManager.GetDate(Resp.time_act_info.start_time*1000);
		    string sETime = TimeManager.GetDate(Resp.time_act_info.end_time*1000);
		    nTimetxt.text = "活动时间："+sBTime+" ~ "+sETime+"截止";
		    SetInfo();
		}
		// The scroll view is reset even when no response or config is found.
		nScroll.ResetPosition();
	}
	
	public void SetInfo()
	{
	    for(int i = 0 ; i < cfg.rewards.Count; i++)
	    {
	        TimeActivityRewardData nTemp = ManagerTemplate<NewActivityManager>.instance.GetTimeActRewardConfigByID(cfg.rewards[i]);
	        if(nTemp != null)
	        {
	            GameObject nObj = null;
	            CampActItem nTempItem = null;
	            // Rows are indexed by reward position i, not by how many rewards resolved, so a
	            // reward whose config lookup fails leaves its row index unused. New rows step 145
	            // units down from the template, so row 2 sits at template y - 290.
	            if(i >= nItemList.Count)
	            {
					Vector3 nNewPos = nItem.transform.localPosition;
					nNewPos.y = nNewPos.y-145*i;
	                nObj = (GameObject)GameObject.Instantiate(nItem);
	                nTempItem = nObj.GetComponent<CampActItem>();
	                nObj.transform.parent = nItem.transform.parent;
	                nObj.transform.localScale = nItem.transform.localScale;
					nObj.transform.localPosition = nNewPos;
	                nItemList.Add(nTempItem);
	            }
	            else
	            {
	                nObj = nItemList[i].gameObject;
	                nTempItem = nItemList[i];
	            }
	            nObj.SetActive(true);
	            nTempItem.SetInfo(nTemp);
	        }
	    }
	}
}
