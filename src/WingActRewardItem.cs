/*
 * Shows one wing-activity reward row. SetInfo fills it from a reward config and the server state
 * for that entry, and the claim button requests the config id only while p_state is 1.
 */
using UnityEngine;
using NetProtocol;
using System.Collections.Generic;

public class WingActRewardItem : MonoBehaviour {

	public GameObject icopos;

	public UILabel nDesRewardtxt;

	public UIButton nGetRewardBt;

	public UISlider nSlider;

	public UILabel nProcesstxt;

	public UISprite nisOverSp;

	private Config.FbRewardCfg _cfginfo;

	private MountActivityInfo _respinfo;
	private List<CommonItemSlot> nRewardsGood = new List<CommonItemSlot>(); //装备奖励列表

	// Use this for initialization
	void Start () {

		Pool.GetComponent<UIEventListener>(nGetRewardBt).onClick = GetRewardBt;
	}

	private void GetRewardBt(GameObject go)
	{
		// Returns early until SetInfo has run; the button is disabled before the request so a
		// second click cannot send another.
		if (_cfginfo == null) {
			return; 		
		}
		if (_respinfo.p_state == 1) {
			nGetRewardBt.isEnabled = false;
			ManagerTemplate<MountManager>.instance.GetWingActRewardReq ((short)_cfginfo.id);
		}
	}

	public void SetInfo(Config.FbRewardCfg cfg, MountActivityInfo resp)
	{
		_cfginfo = cfg;
		_respinfo = resp;
		nDesRewardtxt.text = cfg.targetDesc;
		int _rewardscount = 0;
		// Rewards for another career or sex are skipped, with 0 on the config meaning any;
		// _rewardscount counts only shown rewards, so skipped entries leave no gap.
		for (int i = 0; i < cfg.reward.Count; i++) {
			Config.Goodscfg nGoodsCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg (cfg.reward [i].type);
			if (nGoodsCfg == null)
				continue;
			if (nGoodsCfg.career != PlayerManager.me.career)
				if (nGoodsCfg.career != 0)
					continue;
			if(nGoodsCfg.sex != PlayerManager.me.sex)
				if (nGoodsCfg.sex != 0)
					continue;
			CommonItemSlot _itemslot = null;
			if (nRewardsGood.Count <= _rewardscount) {
				Vector3 nitempos = icopos.transform.localPosition;
				// New slots sit 120 units right of icopos per shown reward, so the third (count 2)
				// is at x + 240; existing slots are reused in place.
				nitempos.x += _rewardscount * 120;
				_itemslot = ManagerTemplate<UIManager>.instance.createItemSlot (icopos, UIManager.ObjectType.OT_ITEM);
				_itemslot.gameObject.transform.localPosition = nitempos;
				nRewardsGood.Add (_itemslot);
			} else {
				_itemslot = nRewardsGood [_rewardscount];
			}
			nRewardsGood [_rewardscount].UpdateSlotWithNum (cfg.reward[i].type, Vector3.zero, cfg.reward [i].num, nRewardsGood [_rewardscount].txtItemName);
			nRewardsGood [_rewardscount].border.gameObject.SetActive (true);
			nRewardsGood [_rewardscount].gameObject.SetActive (true);
			_rewardscount++;
		}
		// Hides slots left over from an earlier, longer fill.
		for (int j = _rewardscount; j < nRewardsGood.Count; j++) {
			nRewardsGood [j].gameObject.SetActive (false);
		}
		string stext = string.Empty;
		// The button is enabled, with green progress text, only when a_state is neither 1 nor 5
		// and p_state is neither 0 nor 2.
		if (_respinfo.a_state == 1 || _respinfo.a_state == 5 || _respinfo.p_state == 0 || _respinfo.p_state == 2) {
			nGetRewardBt.isEnabled = false;
		} else {
			nGetRewardBt.isEnabled = true;
			stext = "[00ff00]";

		}
		if (_respinfo.p_state == 2) {
			nGetRewardBt.SetButtonLabel ("已领取");
			stext = "[00ff00]";
			nisOverSp.gameObject.SetActive (true);
			nGetRewardBt.gameObject.SetActive (false);
		}else {
			nisOverSp.gameObject.SetActive (false);
			nGetRewardBt.gameObject.SetActive (true);
		}
		// Progress 3 of 10 gives a slider of 0.3 and the label ( 3/10 ); [-] closes the NGUI color
		// tag opened by stext.
		nSlider.value = (float)_respinfo.progress / (float)_respinfo.max;
		nProcesstxt.text = stext + "( " + _respinfo.progress.ToString () + "/" + _respinfo.max.ToString () +" )[-]";
	}
}
