/*
 * Keeps the player's arena state from server responses and turns it into red point counts,
 * challenge checks, costs and reward text. OnInit loads two config tables and registers the
 * protocol handlers. A full info response replaces the state and lists, while a 19101 response
 * patches the existing mArenaInfo in place, so it needs an earlier 19100 response.
 * FetchFightTargetInfo sends one 13004 request per target, and matching replies build up a list of
 * profiles. Many public queries read ArenaInfo without a null check, so they expect the full info
 * to have arrived.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
using Config;

public class ArenaManager : ManagerTemplate<ArenaManager> {

	/// <summary>
	/// If either table is missing, OnInit only logs the error; later lookups read both tables
	/// without null checks.
	/// </summary>
	ClashcountcfgTbl _cctpl;
	ClashrewardcfgTbl _crtpl;
	List<ClashFightLog> mArenaFightLogList = new List<ClashFightLog>();
	/// <summary>
	/// The raw target list from the server, which can hold placeholder entries with player_id 0;
	/// ArenaFightList filters these out.
	/// </summary>
	List<ClashFightList> mArenaFightTargetList = new List<ClashFightList>();

	ClashInfoResp mArenaInfo;
	ClashNewInfoResp mArenaNewInfo;

	/// <summary>
	/// Target profiles fetched through 13004; it is emptied whenever the target list is replaced.
	/// </summary>
	List<PlayerAllInfo> mFightTargetInfoList = new List<PlayerAllInfo>();

	/// <summary>
	/// Set to the current server seconds each time RefreshArenaInfo runs, even when the arena
	/// function is locked and nothing is sent.
	/// </summary>
	public long lastRefreshCD;
	public ClashInfoResp ArenaInfo
	{
		get{ return mArenaInfo;}
	}
	public List<ClashFightLog> ArenaFightLogList
	{
		get{ return mArenaFightLogList;}
	}
	public List<PlayerAllInfo> FightTargetInfoList
	{
		get{ return mFightTargetInfoList;}
	}

	public bool isFirstShine = true;

	protected override void OnInit ()
	{		
		_cctpl = DataManager.instance.GetData<ClashcountcfgTbl> (ResConfig.TPL_CLASH_COUNT);
		if (_cctpl == null) {
			ErrorLogManager.instance.SendErrorLog("Error: Lost ClashCount Config File.");
		}

		_crtpl = DataManager.instance.GetData<ClashrewardcfgTbl> (ResConfig.TPL_CLASH_REWARD);
		if (_crtpl == null)
		{
			ErrorLogManager.instance.SendErrorLog("Error: Lost Clash Reward Config File.");
		}

		EventManager.instance.AddEventListener (EventManager.instance, "GET_HERO_INFO", GetArenaInfo);
		ProtocolManager.instance.AddProtocolListener (19100, _OnClashInfoResp);
		ProtocolManager.instance.AddProtocolListener(19101, _OnClashNewInfoResp);
		ProtocolManager.instance.AddProtocolListener (13004, _OnGetOtherPlayerInfoResp);
		ProtocolManager.instance.AddProtocolListener (19103, _OnBuyCountResp);
	}

	protected override void OnDispose ()
	{	
		// These removals must match the registrations in OnInit so that no handler outlives the
		// manager.
		EventManager.instance.RemoveEventListener (EventManager.instance, "GET_HERO_INFO", GetArenaInfo);
		ProtocolManager.instance.RemoveProtocolListener (19100, _OnClashInfoResp);
		ProtocolManager.instance.RemoveProtocolListener(19101, _OnClashNewInfoResp);
		ProtocolManager.instance.RemoveProtocolListener (13004, _OnGetOtherPlayerInfoResp);
		ProtocolManager.instance.RemoveProtocolListener(19103, _OnBuyCountResp);
	}

	void GetArenaInfo(params object[] args)
	{
		if (PlayerManager.instance.CheckOwnFunction (eFuncType.JJC)) {
			ProtocolManager.instance.SendMessage (19100, null);
		}
	}

	public void RefreshArenaInfo()
	{
		lastRefreshCD = TimeManager.instance.CurServerTimeSec ();
		if (PlayerManager.instance.CheckOwnFunction (eFuncType.JJC)) {
			ProtocolManager.instance.SendMessage (19106, null);
		}
	}

	public void ReqArenaInfo()
	{
		if (PlayerManager.instance.CheckOwnFunction (eFuncType.JJC)) {
			ProtocolManager.instance.SendMessage (19100, null);
		}
	}

	void _OnClashInfoResp(params object[] args)
	{
		// args[0] is the response status and args[1] the payload; only status 0 is processed.
		if ((int)args [0] == 0) {
			ClashInfoResp resp = args [1] as ClashInfoResp;
			mArenaInfo = resp;
			// The lists are rebuilt into new List objects, so inserting into the fight log later
			// doesn't alter the response's own collections.
			mArenaFightLogList = new List<ClashFightLog>(resp.fight_log);
			mArenaFightTargetList = new List<ClashFightList>(resp.fight_list);
			mFightTargetInfoList = new List<PlayerAllInfo>();
			EventManager.instance.DispatchEvent (ManagerTemplate<ArenaManager>.instance, "ARENA_GET_FULL_CLASH_INFO");
			OnChallengeCountUpdate ();
			UpdateShineForJJC ();
		}
	}

	public void UpdateShineForJJC()
	{
		if (mArenaInfo != null) {
			// The count is 0 only when no challenges remain and no reward is pending. For example,
			// remain 0 with a reward pending gives 1, and remain 2 gives 1.
			int remainJJCCount = (mArenaInfo.remain_count <= 0) && !HasArenaRewardTake () ? 0 : 1;
			RedPointManager.instance.updateRedPoint ("MB_JJC", remainJJCCount);
		}
	}
	void _OnClashNewInfoResp(params object[] args)
	{
		if ((int)args [0] == 0) {
			ClashNewInfoResp resp = args [1] as ClashNewInfoResp;
			UpdateArenaInfo (resp);
			OnChallengeCountUpdate ();
		}
	}

	void _OnGetOtherPlayerInfoResp(params object[] args)
	{
		if((int)args [0] == 0)
		{
			PlayerGetOtherPlayerInfoResp resp = args [1] as PlayerGetOtherPlayerInfoResp;
			int index = mArenaFightTargetList.FindIndex (e => e.player_id == resp.player_info.id);
			// A profile is kept only if it belongs to a current target, isn't already stored and
			// fewer than 4 profiles are held.
			if (index != -1 && !mFightTargetInfoList.Contains (resp.player_info) && mFightTargetInfoList.Count < 4) {
				mFightTargetInfoList.Add (resp.player_info);
				EventManager.instance.DispatchEvent (ManagerTemplate<ArenaManager>.instance, "ARENA_GET_FIGHT_TARGET_INFO");
			}
		}
	}

	void _OnBuyCountResp(params object[] args)
	{
		if ((int)args [0] == 0) {
			ClashBuyCountResp resp = args [1] as ClashBuyCountResp;
			// The transport status and resp.result are separate checks; the counts change only
			// when both are 0.
			if (resp.result == 0) {
				mArenaInfo.remain_count = resp.remain_count;
				mArenaInfo.buy_count = resp.buy_count;
				EventManager.instance.DispatchEvent (ManagerTemplate<ArenaManager>.instance, "ARENA_CHALLENGE_CHANCE_UPDATE");
				OnChallengeCountUpdate ();
			}
		}
	}


	/// <summary>
	/// This patches mArenaInfo in place and needs a full response first. The new log entry goes to
	/// the front, so the newest fight comes first; the targets are replaced and their profiles
	/// cleared.
	/// </summary>
	void UpdateArenaInfo(ClashNewInfoResp newinfo)
	{
		if (newinfo != null) {
			mArenaInfo.rank = newinfo.rank;
			mArenaInfo.remain_count = newinfo.remain_count;
			mArenaInfo.max_count = newinfo.max_count;
			mArenaInfo.win_count = newinfo.win_count;
			mArenaInfo.rank_reward = newinfo.rank_reward;
			mArenaInfo.fight_list = newinfo.fight_list;
			mArenaFightLogList.Insert(0, newinfo.fight_log);
			mArenaFightTargetList = new List<ClashFightList>(newinfo.fight_list);
			mFightTargetInfoList = new List<PlayerAllInfo>();
		}
	}

	/// <summary>
	/// 竞技场挑战次数更新时调用
	/// 主要目的是为了更新RedPoint和功能开放入口
	/// </summary>
	void OnChallengeCountUpdate()
	{
		if (mArenaInfo != null) {
			// A pending reward shows 1. Otherwise, with isFirstShine true and 3 challenges left
			// the node shows 3; with isFirstShine false it shows 0.
			if (HasArenaRewardTake ()) {
				RedPointManager.instance.updateFuncUnitNode (eFuncType.JJC, 1);
			} else {
				if(isFirstShine && mArenaInfo.remain_count > 0)
				{
					RedPointManager.instance.updateFuncUnitNode(eFuncType.JJC, mArenaInfo.remain_count);
				}else
				{
					RedPointManager.instance.updateFuncUnitNode(eFuncType.JJC, 0);
				}
			}
		}
	}
	/// <summary>
	/// 拉取所有竞技场挑战对象的玩家信息
	/// </summary>
	public void FetchFightTargetInfo()
	{
		if (ArenaFightList.Count > 0) {
			// Replies arrive later through _OnGetOtherPlayerInfoResp. The ArenaFightList getter
			// builds a fresh filtered list on every read.
			foreach (var target in ArenaFightList) {
				if (target != null) {
					ReqOtherPlayerInfo (target.player_id);
				}
			}
		}
	}

	public void ReqOtherPlayerInfo(long playerid)
	{
		PlayerGetOtherPlayerInfoReq req = new PlayerGetOtherPlayerInfoReq ();
		req.id = playerid;
		ProtocolManager.instance.SendMessage (13004, req);
	}

	public List<ClashFightList> ArenaFightList{
		get{
			List<ClashFightList> list = new List<ClashFightList> ();
			foreach (var tl in mArenaFightTargetList) {
				if (tl.player_id != 0) {
					list.Add (tl);
				}
			}
			return list;
		}
	}

	/// <summary>
	/// 判断vip level是否可以购买挑战次数
	/// </summary>
	/// <returns>是否可以购买</returns>
	public bool CanBuyChallengeChance()
	{
		// Returns false when no config row matches the vip level or when buy_count has reached
		// maxCount.
		bool result = true;
		var tpl = GetClashCountCfg (PlayerManager.me.vip);
		if (tpl != null) {
			if(ArenaInfo.buy_count >= tpl.maxCount)
			{
				result = false;
			}
		} else {
			result = false;
		}
		return result;
	}

	public int CalBuyChallengeChanceCost()
	{
		int goldValue = 0;
		var tpl = GetClashCountCfg (PlayerManager.me.vip);
		// The cost rises linearly: gold 20, addGold 10 and buy_count 2 give 20 + 2*10 = 40. tpl
		// isn't null-checked, so a row must exist for the player's vip level.
		goldValue = tpl.gold + ArenaInfo.buy_count * tpl.addGold;
		return goldValue;
	}

	/// <summary>
	/// 判断是否可以挑战
	/// </summary>
	/// <returns>
	///   <c>1</c> 可以挑战
	/// <para>
	///   <c>2</c> vip等级不足，不能购买挑战次数
	/// </para>
	/// <para>
	///   <c>3</c> 可以购买挑战次数
	/// </para>
	/// <para>
	///   <c>4</c> 不可以购买挑战次数了
	/// </para>
	/// </returns>
	public int CalCanChallenge()
	{
		int result = 1;

		// Only a remain_count of exactly 0 leads to codes 2 to 4. A vip level of 0 or below gives
		// 2 before the buy limit is checked.
		if (ArenaInfo.remain_count == 0) {
			if (PlayerManager.me.vip <= 0) {
				result = 2;
			} else if (CanBuyChallengeChance ()) {
				result = 3;
			} else {
				result = 4;
			}
		}
		return result;
	}

	public string GetArenaRewardDes()
	{
		string des = string.Empty;
		foreach (var tpl in _crtpl.data) {
			// The bounds are inclusive: rank 5 falls in a row with rankHead 1 and rankEnd 10.
			// Every row appears in the text, green when it holds the current rank and red
			// otherwise.
			if(ArenaInfo.rank <= tpl.rankEnd && ArenaInfo.rank >= tpl.rankHead )
			{
				des = des + "[00ff00]" + tpl.rewardDes + "[-]\n";
			}
			else
			{
				des = des + "[ff0000]" + tpl.rewardDes + "[-]\n";
			}
		}
		return des;
	}

	public List<InvGameItem> GetRewardItemlist(Clashrewardcfg cfg)
	{
		List<InvGameItem> list = new List<InvGameItem> ();
		if (cfg != null) {
			foreach (var good in cfg.rewardGoods) {
				// The goods count is narrowed to short. Currency rewards are mapped to an item
				// config id, and their amount goes in the fourth argument.
				list.Add (new InvGameItem (good.cfgId, 0, (short)good.num));
			}
			foreach (var crrType in cfg.rewardCurrencyMoney) {
				long index = ItemManager.instance.GetCurrencyCfgID (crrType.currencyId);
				list.Add (new InvGameItem (index, 0, 0, crrType.num));
			}
		}
		return list; 
	}

	public Clashcountcfg GetClashCountCfg(int viplv)
	{
		// Returns the first row whose vip equals viplv, or null if none matches.
		return _cctpl.data.Find (e => e.vip == viplv);
	}

	public List<Clashrewardcfg> ArenaRewardCfgList
	{
		get{ return _crtpl.data; }
	}

	/// <summary>
	/// 判断某个名词区间的排名奖励是否可以领取
	/// </summary>
	/// <returns><c>true</c>, if arena reward take was caned, <c>false</c> otherwise.</returns>
	/// <param name="cfg">Config.</param>
	public bool CanTakeArenaReward(Clashrewardcfg cfg)
	{
		if (ArenaInfo == null) {
			return false;
		}
		bool canTake = false;
		//名词区间内和领取时间小于服务器此刻时间
		if (ArenaInfo.rank_reward.rank <= cfg.rankEnd && ArenaInfo.rank_reward.rank >= cfg.rankHead && ArenaInfo.rank_reward.get_time < TimeManager.instance.CurServerTimeSec()) {
			canTake = true;
		}
		return canTake;
	}

	/// <summary>
	/// 判断所有名词段中是否有预领取奖励
	/// </summary>
	/// <returns><c>true</c>, if arena reward take was hased, <c>false</c> otherwise.</returns>
	public bool HasArenaRewardTake()
	{
		bool has = false;
		// The loop checks every row without stopping early; the result is true if any row can be
		// taken.
		foreach(var rewardCfg in ArenaRewardCfgList) {
			if (CanTakeArenaReward (rewardCfg)) {
				has = true;
			}
		}
		return has;
	}

	public void UpdateTakeArenaRewardTime(int gettime)
	{
		// This changes the get_time that CanTakeArenaReward compares against, and it needs
		// mArenaInfo to be set.
		mArenaInfo.rank_reward.get_time = gettime;
	}
}
