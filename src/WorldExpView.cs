/*
 * Shows the merge-experience activity. Each enable reads the state response and the MERGE_EXP
 * config, and only while the state equals ActState.ACT_IN does it fill the description, dates,
 * level and experience bonus. The goto button opens the panel and function named in the config's
 * address, passing a CloseParam that names the combined-service panel and a function index.
 */
using UnityEngine;
using NetProtocol;
using Config;

public class WorldExpView : UIViewBase {
	public UILabel nTimetxt;
	public UILabel nDestxt;
	public UILabel nSubDestxt;
	public UILabel nLeveltxt;
	public UILabel nExpAddtxt;
	public UIButton nGotoBt;
	
	private MergeExpStateResp nMergeExpResp;
	private CfgMergeExp nCfg;
	// Use this for initialization
	void Start () {
		Pool.GetComponent<UIEventListener>(nGotoBt).onClick = GotoShop;
	}
	
	private void GotoShop(GameObject go)
	{
		CloseParam param = new CloseParam();
		param.name = "UI/Prefab/ExcitingAct/OpenServiceComPanel";
		param.funEx = ((int)FuncOpenItemIds.IND_EXTRA_2).ToString();
		ManagerTemplate<UIManager>.instance.ShowUIPanel(nCfg.address.panel,true,nCfg.address.func,0,param);
	}
	
	void OnEnable () {
		nMergeExpResp = ManagerTemplate<NewActivityManager>.instance.nMergeExpResp;
		nCfg = ManagerTemplate<NewActivityManager>.instance.GetMergeCfg(((int)ActIndex.MERGE_EXP));
		if(nMergeExpResp != null && nCfg != null)
		{
			if(nMergeExpResp.state == (int)ActState.ACT_IN)
			{
			    nDestxt.text = nCfg.desc;
				nSubDestxt.text = "玩法介绍："+nCfg.detail;
				string sBTime = TimeManager.GetDate(nMergeExpResp.start*1000);
				string sETime = TimeManager.GetDate(nMergeExpResp.close*1000);
				nTimetxt.text = "活动时间："+sBTime+" ~ "+sETime+"截止";
				nLeveltxt.text = nMergeExpResp.lv.ToString()+"级";
				// The bonus stays 0% unless the player is below the activity level, and the level
				// gap selects the rate. For example, an activity level of 80 and a player level of
				// 75 looks up GetMergeRateCfg(5). A missing rate config also leaves 0%.
				int temp = 0;
				if(PlayerManager.me.lv < nMergeExpResp.lv )
				{
					int d = nMergeExpResp.lv - PlayerManager.me.lv;
					CfgMergeExpRate nRateCfg = ManagerTemplate<NewActivityManager>.instance.GetMergeRateCfg(d);
					if(nRateCfg != null)
					{
						temp = nRateCfg.rate;
					}
				}
				nExpAddtxt.text = temp.ToString()+"%";
			}
		}
	}
}
