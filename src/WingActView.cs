/*
 * Lists the wing activity's reward rows. OnEnable reads the response cached in MountManager, fills
 * description and time from its config, and builds the rows. While enabled, the view listens for
 * protocol 26020 and rebuilds the rows from each fresh response.
 */
using UnityEngine;
using NetProtocol;
using PrireLin.Managers;
using System.Collections.Generic;

public class WingActView : UIViewBase {

	public GameObject nItem;

	public UIButton nGotoBt;

	public UILabel nActDestxt;
	public UILabel nActTimetxt;

	public UIScrollView nScroll;

	private Config.FeedbackControlCfg cfg;
	private WingActInfoResp Resp;
	private List<WingActRewardItem> nItemList = new List<WingActRewardItem>();
	// Use this for initialization
	void Start () {


		Pool.GetComponent<UIEventListener>(nGotoBt).onClick = GotoMountPanel;
		// The template row stays hidden; every row is a clone of it.
		nItem.SetActive (false);
		ManagerTemplate<MountManager>.instance.UpdateRed_WingAct (true);
	}

	void GotoMountPanel(GameObject go)
	{
		// Opens the wing panel with a CloseParam naming the open-service panel and carrying funEx
		// 5; otherwise only the tip is shown.
		if (ManagerTemplate<PlayerManager>.instance.isOpenUI (12)) {
			CloseParam param = new CloseParam ();
			param.name = "UI/Prefab/ExcitingAct/OpenServiceComPanel";
			param.funEx = "5";
			ManagerTemplate<UIManager>.instance.ShowUIPanel ("UI/Prefab/Wing/WingNewPanel", true, "1", 0, param, 100);			
		} else {
			//翅膀系统未开启
			TipsManager.ShowTip (311);
		}
	}

	void OnEnable()
	{
		ProtocolManager.instance.AddProtocolListener (26020, OnGetWingActResp);

		Resp = ManagerTemplate<MountManager>.instance.nWingActResp;
		if (Resp != null) {
			cfg = ManagerTemplate<MountManager>.instance.GetFeedBackActControlCfgByid (Resp.act_id);
		}
		if (cfg != null && Resp != null) {
			nActDestxt.text = cfg.activityDesc;
			nActTimetxt.text = "活动时间:[00ff00]" + cfg.timeDesc + "[-]";
			SetInfo ();
		}

		nScroll.ResetPosition ();
	}

	void OnDisable()
	{

		ProtocolManager.instance.RemoveProtocolListener (26020, OnGetWingActResp);
	}
	//刷新界面
	void OnGetWingActResp(params object[] args)
	{
		// The response is read from the second argument; any other type leaves Resp null and the
		// rows unchanged.
		Resp = args[1] as WingActInfoResp;
		if (Resp != null) {
			SetInfo ();
		}
	}

	public void SetInfo()
	{
		List<MountActivityInfo> list = SortTheResp (Resp);
		// All rows are hidden first, so rows beyond the new list stay hidden.
		for (int j = 0; j < nItemList.Count; j++) {
			nItemList [j].gameObject.SetActive (false);
		}
		if (list.Count <= 0) {
			return;
		}
		for (int i=0; i<list.Count;i++) {
			Config.FbRewardCfg nFbRewardCfg = ManagerTemplate<MountManager>.instance.GetFeedBackActRewardCfgByid (list [i].id);
			// A missing reward config skips the index, leaving a gap: the row at that index stays
			// hidden.
			if (nFbRewardCfg == null)
				continue;
			GameObject _go = null;
			WingActRewardItem item = null;
			if (i >= nItemList.Count) {
				Vector3 _nitempos = nItem.transform.localPosition;
				// A clone goes under the template's parent, 145 units below it per index, so index
				// 3 sits at y - 435.
				_nitempos.y -= 145 * i;
				_go = (GameObject)Instantiate (nItem);
				item = _go.GetComponent<WingActRewardItem> ();
				_go.transform.parent = nItem.transform.parent;
				_go.transform.localScale = nItem.transform.localScale;
				_go.transform.localPosition = _nitempos;
				nItemList.Add (item);
			} else {
				_go = nItemList [i].gameObject;
				item = nItemList [i];
			}
			_go.SetActive (true);
			item.SetInfo (nFbRewardCfg, list [i]);
		}
	}
	//排序
	List<MountActivityInfo> SortTheResp(WingActInfoResp resp)
	{
		List<MountActivityInfo> list = new List<MountActivityInfo> ();
		for (int i = 0; i < resp.activity_infos.Length; i++) {

			// Entries with a_state 1 are dropped, and rewardcount is the count after that.
			if (resp.activity_infos [i].a_state == 1)
				continue;
			list.Add (resp.activity_infos [i]);
		} 
		int rewardcount = list.Count;
		list.Sort (delegate(MountActivityInfo sp1, MountActivityInfo sp2) {


			// The sort key is (count - id), plus 95 if claimable, 1 for p_state 0, or -200
			// otherwise, sorted high to low. With 5 entries: claimable id 2 gives 98, id 1 with
			// p_state 0 gives 5, and claimed id 1 gives -196.
			int dd = (rewardcount - sp1.id);
			int dd1 = (rewardcount - sp2.id);
			int temp = 0;
			if (sp1.p_state == 0)
				temp = 1;
			else if (sp1.p_state == 1)
				temp = 95; //可以直接领取的，放往上面排，在没到等级之前
			else
				temp = -200; //已经领取过了
			int temp1 = 0;
			if (sp2.p_state == 0)
				temp1 = 1;
			else if (sp2.p_state == 1)
				temp1 = 95;
			else
				temp1 = -200;
			

			dd += temp;
			dd1 += temp1;
			if (dd > dd1) {
				return -1;
			} else if (dd < dd1) {
				return 1;
			}
			return 0;
		});
		return list;
	}
}
