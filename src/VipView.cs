/*
 * Shows VIP privileges one level at a time. currentVipPrivilege selects the level whose title,
 * gift items, privilege text and charge or trial-countdown line are drawn. The value 98 stands for
 * the VIP trial: the title shows no number, and gifts use level 1. The left and right buttons step
 * through levels 1 to 10, with 98 before 1 while a trial is active. The static GetAward checks the
 * award data, backpack space and claim state before sending VipCommand. UpdatePanel recomputes the
 * starting level and redraws.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using PrireLin.Managers;

public class VipView : Panel {
	public UIButton recharge;
	public UIButton getAward;
	public UIButton leftButton;
	public UIButton rightButton;
	public List<UILabel> vipLevelLabels;
	public List<ClonePrefab> cloneItemList;
	public List<UILabel> vipLabelList;
	public UIScrollView nScrolView;
	List<CommonItemSlot> _itemList;
	public UILabel vipContent1;
	public UILabel vipContent2;
	public ClonePrefab vipBarCP;

	/// <summary>
	/// Built lazily from cloneItemList in the same order as vipLabelList; ShowGift indexes both
	/// lists with the same i.
	/// </summary>
	List<CommonItemSlot> itemList {
		get {
			if(_itemList == null) {
				_itemList = new List<CommonItemSlot>() ;
				cloneItemList.ForEach(delegate(ClonePrefab e) {
					_itemList.Add(e.GetObject<CommonItemSlot>(true));
				});
			}
			return _itemList;
		}
	}
	VipBar vipBar { get { return vipBarCP.GetObject<VipBar> (false); } }
	protected override void _Init ()
	{
		// Must be set before ShowVipPrivilege, because every Show method reads it.
		currentVipPrivilege = GetCurrentVipLevel ();
		ShowVipPrivilege ();
		vipBar.Init ();
		Pool.GetComponent<UIEventListener>(leftButton).onClick = OnLeft;
		Pool.GetComponent<UIEventListener>(rightButton).onClick = OnRight;
		Pool.GetComponent<UIEventListener>(recharge).onClick = OnRecharge;
		Pool.GetComponent<UIEventListener>(getAward).onClick = OnGetAward;
	}

	/// <summary>
	/// Returns the lowest level whose reward has state 1, using 99 as a "none found" marker. For
	/// example, claimable levels 3 and 5 give 3. With none claimable, a player at vip 4 gives 4.
	/// </summary>
	private int GetCurrentVipLevel ()
	{
		// 没有任何领取奖励，默认为1，vip体验时候为98
		int minLevel=99;
		if (ManagerTemplate<VipManager>.instance.HasVipExperience ()) {
			return 98;
		}
		List<NetProtocol.VipRewardInfo> rewards = ManagerTemplate<VipManager>.instance.GetAwardList();
		for( int i=0; i < rewards.Count; i++){
			NetProtocol.VipRewardInfo reward = rewards[i];
			if(reward  .state ==1 && minLevel > reward.level){
				minLevel = reward.level;
			}
		}
		if (minLevel == 99) {
			minLevel = PlayerManager .me .vip ==0 ? 1:PlayerManager.me.vip ;
		}
		
		return minLevel;
	}
	
	void OnCostMoney (GameObject go)
	{
		Facade.Instance .SendNotification ("mall_show_panel", 3);
	}

	static public void GetAward(int level){
		NetProtocol.VipRewardInfo award = ManagerTemplate<VipManager>.instance.GetAwardData(level);
		if (award == null) {
			
			TipsManager.ShowTip(363, new string[] { level.ToString() });
			return;
		}
		Config.VipData vipdata = ManagerTemplate<VipManager> .instance .GetData (level);
		if (vipdata == null) {
			TipsManager.ShowTip(363, new string[] { level.ToString() });
			return;
		}
		// Example: max_cell 100 and use_cell 98 leave 2 free cells. If vipdata.reward has 3
		// entries, tip 201 is shown and nothing is sent.
		if (ItemManager.backpackInfo .max_cell - ItemManager.backpackInfo.use_cell < vipdata.reward.Count) {
			TipsManager.ShowTip (201);
			
			return;
		}
		// State 0 and missing data both show tip 363 with the level. State 1 sends the claim and
		// state 2 shows the already-claimed tip. Any other state does nothing.
		switch (award.state) {
		case 0:
			TipsManager.ShowTip(363, new string[] { level.ToString() });
			break;
		case 1:
			Facade.Instance .SendNotification (VipCommand.NAME, level, VipNotes .GET_REWARD);
			break;
		case 2:
			TipsManager.ShowTip ("已领取");
			break;
		}
	}

	void OnGetAward (GameObject go)
	{
		GetAward (GiftVipLevel);
	}

	void OnRecharge (GameObject go)
	{
		CloseParam param = new CloseParam();
		param.name = "UI/Prefab/Vip/VipPanel";
		Facade.Instance .SendNotification ("recharge_show_panel",param);
	}

	void OnClose (GameObject go)
	{
		Facade.Instance .SendNotification (VipNotes.SHOW_PANEL);
	}
	/// <summary>
	/// From the trial page, 98 is reset to 0 and then incremented to 1. Level 10 is the right end.
	/// </summary>
	void OnRight (GameObject go)
	{
		if (currentVipPrivilege == 98)
			currentVipPrivilege = 0;
		if (currentVipPrivilege >= 10)
			return;
		currentVipPrivilege ++;
		ShowVipPrivilege ();
	}
	void OnLeft (GameObject go)
	{
		if (currentVipPrivilege == 98)
			return;
		// Stepping left from 1 reaches the trial page only while a trial is active; 98 is the
		// leftmost page.
		if (currentVipPrivilege == 1 && ManagerTemplate<VipManager>.instance.HasVipExperience()) {
			currentVipPrivilege = 98;
			ShowVipPrivilege ();
			return;
		}
		if (currentVipPrivilege <= 1)
			return;
		currentVipPrivilege --;
		ShowVipPrivilege ();
	}
	// 显示面板上vip的等级
	int TitleVipLevel {
		get{
			return currentVipPrivilege;
		}
	}
	//显示领取的奖励中vip等级
	int GiftVipLevel {
		get{
			// On the trial page, gifts and the claim button use level 1's data.
			if ( currentVipPrivilege == 98)
				return 1;
			return currentVipPrivilege;
		}
	}
	void ShowVipLevelLabel ()
	{
		vipLevelLabels [0].text = GetVipLevelText (TitleVipLevel);
		vipLevelLabels [1].text = GetVipLevelText (GiftVipLevel);
	}

	private string GetVipLevelText (int vipLevel)
	{
		if (vipLevel == 98)
			return string.Empty;
		return vipLevel.ToString ();
	}

	void ShowGift ()
	{
		Config.VipData vipData = ManagerTemplate<VipManager>.instance.GetData (GiftVipLevel);

		Config.VipReward reward = vipData.reward.Find (delegate(Config.VipReward e) {
			return e.career == PlayerManager.me.career;
		});
		if (reward == null)
			return;
		// Uses the smaller of slot count and reward item count. For example, 6 slots and 4 items
		// fill 4 slots and clear the other 2 with gid 0.
		int count = itemList.Count <= reward.reward.Count ? itemList.Count : reward.reward.Count;
		int i;
		for ( i = 0; i< count; i++) {
			int number = reward .reward [i].number == 1 ? -1 : reward .reward [i].number;
			itemList [i].UpdateSlot (reward.reward[i].gid, vipLabelList[i],true, number);
			itemList [i].border.gameObject.SetActive (true);
		}
		for ( i = count; i < itemList.Count; i++) {
			itemList [i].UpdateSlot (0 ,vipLabelList[i],true);
		}
		NetProtocol.VipRewardInfo award = ManagerTemplate<VipManager> .instance .GetAwardData (GiftVipLevel);
		UILabel awardLab = getAward.GetComponentInChildren<UILabel> ();
		// Missing award data is treated like a claimed award, and the button is disabled.
		if (award == null || award.state == 2) {
			awardLab.text = "已领取";
			getAward.isEnabled = false;
		} else {
			awardLab.text = "领取礼包";
			getAward.isEnabled = true;
		}
	}
	
	void ShowPrivilege ()
	{
		Config.VipData vipData = ManagerTemplate<VipManager> .instance .GetData (TitleVipLevel);
		// Descriptions mark line breaks with "~n".
		vipContent2.text = vipData .desc.Replace("~n","\n");
	}
	
	void ShowVipVar ()
	{
		// Stops any running LoopTime, so moving between pages never leaves an old countdown
		// writing to vipContent1.
		StopAllCoroutines ();
		if (TitleVipLevel == 98) {
			
			BuffData vip98BuffData = ManagerTemplate<VipManager>.instance.GetVipExperienceBuff();
			// The expiry in key_value[1] is in milliseconds, so it is converted to seconds before
			// subtracting server time. For example, 7,200,000 ms gives 7200 s, and at server
			// second 3600 that leaves 3600 s.
			long time = vip98BuffData.info.key_value [1].value / 1000;
			long curTime = ManagerTemplate<TimeManager>.instance.CurServerTimeSec ();
			validTime = time - curTime;
			StartCoroutine("LoopTime");
		} else {
			Config.VipData vipData = ManagerTemplate<VipManager> .instance .GetData (GiftVipLevel);
			vipContent1.text = "[00FF84]"+OTManager .Get ("vip_charge", vipData .needExp.ToString()) + "[-]";
		}
	}
	long validTime;
	IEnumerator LoopTime ()
	{
		// Decrements the cached seconds once per second instead of re-reading server time. It runs
		// until ShowVipVar stops it or the object is disabled.
		while (true) {
			vipContent1.text = "[ff0000]VIP体验将于" + ManagerTemplate<TimeManager>.instance.GetTimeFormat (validTime) + "后过期[-]";
			validTime--;
			yield return new WaitForSeconds(1);
		}
	}
	
	int currentVipPrivilege;
	/// <summary>
	/// Labels, gift, privilege text and the charge or countdown line are drawn in that order, then
	/// the scroll view is reset to its start.
	/// </summary>
	void ShowVipPrivilege ()
	{
		ShowVipLevelLabel ();
		ShowGift ();
		ShowPrivilege ();
		ShowVipVar ();
		nScrolView.ResetPosition ();
	}

	public void UpdatePanel ()
	{
		currentVipPrivilege = GetCurrentVipLevel ();
		ShowVipPrivilege ();
	}
}
