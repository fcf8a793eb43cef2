/*
 * Drives the arena ranking page. It shows the player's points, rank, win count, remaining
 * challenges and fight log from a ClashInfoResp, and fills the opponent cards from a target list.
 * The opponent refresh button is gated by a 60-second countdown, read from
 * ArenaManager.lastRefreshCD once per second. Buying extra challenges passes a VIP check, a cost
 * dialog and a gold check before a buy request goes out through the PureMVC facade. isFirst lets
 * the mall button's new-item hint show only until the mall has been opened once from this page.
 */
using NetProtocol;
using UnityEngine;
using System;
using System.Collections.Generic;

using PrireLin.Managers;
using PureMVC.Patterns;

public class ArenaPageRank : MonoBehaviour
{
	public UIButton btnAddChance;
	public UIButton btnCheckRank;
	public UIButton btnCheckReward;
	public UIButton btnGotoMall;
	public UIButton btnRefresh;

	public UILabel txtPoint;
	public UILabel txtChance;
	public UILabel txtMyRank;
	public UILabel txtWinTimes;
	public UILabel txtRecord;

	public List<ArenaPlayerSnapshot> playerSnapshotlist = new List<ArenaPlayerSnapshot>();
	public ArenaPlayerSnapshot selfSnapshot;

	/// <summary>
	/// Seconds left before a refresh is allowed, recomputed by UpdateRefreshCD on each tick.
	/// </summary>
	private long cdTime;
	/// <summary>
	/// Cleared by OnClickGotoMall, so later OnEnable calls no longer raise the mall hint.
	/// </summary>
	private bool isFirst = true;


	public GameObject SubPageBuyChance;
	public UIButton btnBuyChance;
	public UIButton btnCancelBuyChance;
	public UIButton btnCloseSubPage2;
	public UILabel txtBuyChanceHint1;
	public UILabel txtBuyChanceHint2;

	void Start()
	{
		Pool.GetComponent<UIEventListener>(btnGotoMall).onClick = OnClickGotoMall;
		Pool.GetComponent<UIEventListener>(btnAddChance).onClick = OnClickbtnAddChance;
		Pool.GetComponent<UIEventListener>(btnCheckRank).onClick = OnClickbtnCheckRank;
		Pool.GetComponent<UIEventListener>(btnCheckReward).onClick = OnClickbtnCheckReward;
		Pool.GetComponent<UIEventListener>(btnRefresh).onClick = OnClickbtnRefresh;
		Pool.GetComponent<UIEventListener>(btnBuyChance).onClick = OnClickbtnBuyChance;
		Pool.GetComponent<UIEventListener>(btnCancelBuyChance).onClick = OnClickbtnCancelBuyChance;
		// The buy sub-page's close button shares the cancel handler, so both simply hide the
		// sub-page.
		Pool.GetComponent<UIEventListener>(btnCloseSubPage2).onClick = OnClickbtnCancelBuyChance;
	}

	/// <summary>
	/// Locks the button at once with a full 60-second label. UpdateRefreshCD later replaces that
	/// label with the live count derived from lastRefreshCD.
	/// </summary>
	void OnClickbtnRefresh(GameObject go){
		btnRefresh.SetButtonLabel("60秒");
		btnRefresh.isEnabled = false;
		ArenaManager.instance.RefreshArenaInfo();
	}

	void OnEnable(){
		// The tick first runs one second after enabling, so during that first second the button
		// keeps whatever state it had before.
		InvokeRepeating("UpdateRefreshCD", 1f,  1f);
		if(MallManager.instance.UpdateShineFor_SomeShop(6) && isFirst){
			btnGotoMall.hint.status = HintStatus.hint_new_item;
		}else{
			btnGotoMall.hint.status = HintStatus.hint_none;
		}
	}
	
	/// <summary>
	/// A lastRefreshCD of 0 means no refresh has been recorded. Otherwise the remaining time is
	/// lastRefreshCD + 60 - now. For example, a last refresh at 1000 with server time 1015 gives 45
	/// and a locked button, while a time of 1060 or later gives 0 or less and re-enables it.
	/// </summary>
	void UpdateRefreshCD(){
		if(ArenaManager.instance.lastRefreshCD == 0){
			btnRefresh.SetButtonLabel("刷新对手");
			btnRefresh.isEnabled = true;
		}else{
			cdTime = ArenaManager.instance.lastRefreshCD + 60 - TimeManager.instance.CurServerTimeSec();
			if(cdTime > 0){
				btnRefresh.SetButtonLabel(cdTime.ToString()+"秒");
				btnRefresh.isEnabled = false;
			}else{
				btnRefresh.SetButtonLabel("刷新对手");
				btnRefresh.isEnabled = true;
			}
		}
	}

	public void UpdatePlayerInfo(){
		txtPoint.text = SimpleCalculator.FormatNum_Tenthousand(PlayerManager.me.clash_point);
	}

	public void UpdatePageRank(ClashInfoResp info){
		txtPoint.text = SimpleCalculator.FormatNum_Tenthousand(PlayerManager.me.clash_point);
		if(info != null){
			if(txtMyRank != null){
				// Ranks below 1000 are shown as numbers. A rank of 1000 or more shows the
				// out-of-rank text in a different color tag instead.
				if(info.rank < 1000){
					txtMyRank.text = "[00ffff]"+info.rank.ToString();
				}else{
					txtMyRank.text = "[808080]"+OTManager.instance.GetOT("ARENA_RANK_OUT");
				}

			}
			if(txtWinTimes != null){
				int win = info.win_count;
				// Win counts of 0 and 1 are both shown as 0. For example, win_count 1 displays "0"
				// and win_count 2 displays "2".
				if(win < 2){
					win = 0;
				}
				txtWinTimes.text = win.ToString();
			}
			if(txtChance != null){
				// Remaining chances get one color tag when above zero and another at zero or
				// below.
				if(info.remain_count > 0){
					txtChance.text = "[81ff99]"+info.remain_count.ToString();
				}else{
					txtChance.text = "[fc3434]"+info.remain_count.ToString();
				}
			}
			if(txtRecord != null){
				txtRecord.text = FormatFightRecord(ArenaManager.instance.ArenaFightLogList);
			}
			UpdateGetRankHint();
		}
		// Runs even when info is null, so the own-player card is refreshed on every call.
		selfSnapshot.UpdatePlayerSnapshot(PlayerManager.me);
	}

	public void UpdateGetRankHint(){
		if(ArenaManager.instance.HasArenaRewardTake()){
			btnCheckReward.hint.status = HintStatus.hint_new_item;
		}else{
			btnCheckReward.hint.status = HintStatus.hint_none;
		}
	}

	/// <summary>
	/// Builds one line per log entry, each ending in a newline. Entries whose way is neither 1 nor
	/// 2 are skipped, and an empty list gives an empty string.
	/// </summary>
	string FormatFightRecord(List<ClashFightLog> loglist){
		string record = string.Empty;
		if(loglist.Count > 0){
			foreach(ClashFightLog log in loglist){
				switch(log.way){
				case 1://进攻
					record += FormatRecord(log, "ARENA_LOG_FORMAT_1") + "\n";
					break;
				case 2://防守
					record += FormatRecord(log, "ARENA_LOG_FORMAT_2") + "\n";
					break;
				}
			}
		}
		return record;
	}

	/// <summary>
	/// Fills the localized template named by way with month, day, hour, zero-padded minute,
	/// opponent name, result text and rank text. A result other than 1 or 2 leaves both texts
	/// empty, and is_rank_change 2 replaces the rank text with the no-change message. For example,
	/// a log at 9:05 yields hour "9" and minute "05". A null log returns an empty string.
	/// </summary>
	string FormatRecord(ClashFightLog log, string way){
		string record = string.Empty;
		if(log != null){
			string result = string.Empty;
			string rankup = string.Empty;
			switch(log.result){
			case 1://进攻方胜利
				result = OTManager.instance.GetOT("ARENA_SUB_LOG_1");
				rankup = OTManager.instance.GetOT("ARENA_SUB_LOG_RANKUP", log.new_rank.ToString());
				break;
			case 2://防守方胜利
				result = OTManager.instance.GetOT("ARENA_SUB_LOG_2");
				rankup = OTManager.instance.GetOT("ARENA_SUB_LOG_RANKDOWN", log.new_rank.ToString());
				break;
			}
			if(log.is_rank_change == 2){
				rankup = OTManager.instance.GetOT("ARENA_SUB_LOG_RACKNOCHANGE");
			}
			DateTime time = TimeManager.GetTime(log.time.ToString());
			string min = time.Minute.ToString();
			if(time.Minute < 10){
				min = "0" + time.Minute.ToString();
			}
			record = OTManager.instance.GetOT(way, time.Month.ToString(), time.Day.ToString(), time.Hour.ToString(), min, log.opp_name, result, rankup);
		}
		return record;
	}

	/// <summary>
	/// Hides every card first, then shows and fills the first targetList.Count cards in order, so
	/// opponents left over from a longer earlier list do not stay visible. Expects
	/// playerSnapshotlist to hold at least as many entries as targetList.
	/// </summary>
	public void UpdateTargetSnapshot(List<ClashFightList> targetList){
		foreach(ArenaPlayerSnapshot snapShot in playerSnapshotlist){
			if(snapShot != null){
				snapShot.gameObject.SetActive(false);
			}
		}
		
		if(targetList.Count > 0){
			for(int i = 0; i < targetList.Count; i++){
				if(playerSnapshotlist[i] != null){
					playerSnapshotlist[i].gameObject.SetActive(true);
					playerSnapshotlist[i].UpdateSnapShotBaseInfo(targetList[i]);//更新目标BaseInfo
				}
			}
		}
		
	}
	
	private void OnClickGotoMall(GameObject go){
		isFirst = false;
		btnGotoMall.hint.status = HintStatus.hint_none;
		// The CloseParam naming the arena panel is handed to the shop panel. The "6" argument
		// matches the value OnEnable passes to UpdateShineFor_SomeShop.
		CloseParam param = new CloseParam();
		param.name = "UI/Prefab/Arena/ArenaPanel";
		UIManager.instance.ShowUIPanel("UI/Prefab/Npc/ShopComPanel", true, "6", 0, param, 100);
	}

	/// <summary>
	/// A VIP level of 0 leads to the buy-VIP prompt. A VIP player for whom CanBuyChallengeChance is
	/// true gets the purchase dialog, and otherwise the upgrade prompt.
	/// </summary>
	private void OnClickbtnAddChance(GameObject go){
		if(PlayerManager.me.vip > 0){
			if(ArenaManager.instance.CanBuyChallengeChance()){
				ShowBuyChance();
			}else{
				ShowUpVip();
			}
		}else{
			ShowBuyVip();
		}
	}

	public void ShowBuyChance(){
		SubPageBuyChance.SetActive(true);
		int cost = ArenaManager.instance.CalBuyChallengeChanceCost();
		txtBuyChanceHint1.text = OTManager.instance.GetOT("ARENA_BUY_CHALLENGE_CHANCE_HINT_1", cost.ToString());
		// The second hint shows buy_count times 3; for example, buy_count 2 displays "6".
		txtBuyChanceHint2.text = OTManager.instance.GetOT("ARENA_BUY_CHALLENGE_CHANCE_HINT_2",(ArenaManager.instance.ArenaInfo.buy_count*3).ToString());

	}

	public void ShowUpVip(){
		string des = string.Empty;
		// Levels below 10 suggest the next level, so 4 suggests 5. Level 98 suggests level 1, and
		// every other level gets the maximum-level text.
		if((PlayerManager.me.vip < 10) || (PlayerManager.me.vip == 98)){
			int nextvip = PlayerManager.me.vip + 1;
			if(PlayerManager.me.vip == 98){
				nextvip = 1;
			}
			des = OTManager.instance.GetOT("ARENA_VIP_ZERO") + "\n" + OTManager.instance.GetOT("ARENA_VIP_BUY_HINT", nextvip.ToString());
		}else{
			des = OTManager.instance.GetOT("ARENA_VIP_MAX") + "\n" + OTManager.instance.GetOT("ARENA_VIP_LOW");
		}
		JumpVIPPanel.Show(des);
	}

	public void ShowBuyVip(){
		string des = OTManager.instance.GetOT("ARENA_VIP_ZERO") + "\n" + OTManager.instance.GetOT("ARENA_VIP_BUY_HINT", "1");
		JumpVIPPanel.Show(des);
	}

	private void OnClickbtnCheckRank(GameObject go){
		UIManager.instance.ShowUIPanel("UI/Prefab/Billboard/BillboardPanel", true, "6", 0, null, 100);
	}
	
	private void OnClickbtnCheckReward(GameObject go){
		UIManager.instance.ShowUIPanel("UI/Prefab/Arena/ArenaRewardPanel");
	}
	
	private void OnClickbtnGetReward(GameObject go){
		Facade.Instance.SendNotification(ArenaCommand.NAME, null, ArenaNotes.ARENA_GET_RANK_REWARD);
	}

	private void OnClickbtnBuyChance(GameObject go){
		// The cost is recomputed here rather than taken from the dialog. With enough gold, a
		// request for exactly one purchase is sent; otherwise tip 232 is shown and the charge
		// panel opens with the arena panel as its CloseParam. Either way the dialog closes.
		if(PlayerManager.me.gold >= ArenaManager.instance.CalBuyChallengeChanceCost()){
			ClashBuyCountReq req = new ClashBuyCountReq();
			req.buy_count = 1;
			Facade.Instance.SendNotification(ArenaCommand.NAME, req, ArenaNotes.ARENA_REQ_BUY_CHALLENGE_CHANCE);
			SubPageBuyChance.SetActive(false);
		}else{
			TipsManager.ShowTip(232);
			CloseParam param = new CloseParam();
			param.name = "UI/Prefab/Arena/ArenaPanel";
			JumpChargePanel.Show(param);
			SubPageBuyChance.SetActive(false);
		}	
	}
	private void OnClickbtnCancelBuyChance(GameObject go){
		SubPageBuyChance.SetActive(false);
	}
}
