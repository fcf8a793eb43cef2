/*
 * Tracks the player's VIP level and experience, the server's VIP reward list and the count of free
 * horns, and answers lookups against the VIP and card config tables. OnInit loads both tables and
 * registers the protocol and event listeners. OnGetHeroInfo records a baseline VIP level and
 * experience. Each later player-info update compares against that baseline to open the VIP panel
 * once per level change and to refresh VipBar. Entering a scene requests the reward list, and its
 * response replaces rewardList and sends the "vip_update_panel" notification.
 */
using UnityEngine;
using System.Collections.Generic;
using NetProtocol;
using PrireLin.Managers;
using Config;
using PureMVC.Patterns;

public class VipManager : ManagerTemplate<VipManager>
{
	/// <summary>
	/// Upper bound of the level loops in getVipLevelByFunctionId and CanGetVIPReward, and the split
	/// point for the badge sprites in GetPlayerVipAndCardInfo.
	/// </summary>
	public const int VIP_MAX_LV = 10;
	public const int VIP_EXPERIENCE = 98;
	public const int VIP_TEJIE = 99;
	public const int RECHARGE_NIANKA_INDEX = 2;										// 年卡Id(ID从0开始吧，策划配的)
	public const int RECHARGE_YUEKA_INDEX = 1;										// 月卡Id

	/// <summary>
	/// Per-level VIP table loaded in OnInit; GetData searches its data list by level.
	/// </summary>
	VipDataTbl _data;
	List<VipRewardInfo> rewardList;
	CardConfigTbl cardConfigTpl;
	/// <summary>
	/// Baseline experience used to detect changes; reset sets it to -1.
	/// </summary>
	int lastVipExp;
	/// <summary>
	/// Baseline level used by GetVipFlag; it stays -1 until OnGetHeroInfo runs, so any player
	/// update before then counts as a level change.
	/// </summary>
	public int lastVip;
	public bool isNeedComeBack;							// 是否需要回到上一个VIP界面面板（为了从首充进入Vip面板后，关闭后回到之前的界面)
	/// <summary>
	/// Zero until the first horn response arrives, because reset does not touch it.
	/// </summary>
	int lastFreeHornTimes;								// 免费的喇叭个数

	/// <summary>
	/// reset runs first, so the baselines start at -1 and the listeners it removes are not
	/// registered twice on re-init. rewardList starts empty, so GetAwardData returns null until the
	/// server answers.
	/// </summary>
	protected override void OnInit()
	{
		reset();
		_data = DataManager.instance.GetData<VipDataTbl>(ResConfig.TPL_VIP);
		cardConfigTpl = DataManager.instance.GetData<CardConfigTbl>(ResConfig.TPL_VIP_CARD);
		ProtocolManager.AddListener((int)MessageType.GET_PLAYER_VIP_REWARD_LIST_RESP, OnRewardListResp);
		ProtocolManager.AddListener ((int)MessageType.CARD_FREE_HORN_TIMES_RESP, OnUpdateFreeHornTimesResp);
		EventManager.instance.AddEventListener(EventManager.instance, "SCENE_ENTERED", OnSceneEntered);
		EventManager.instance.AddEventListener(PlayerManager.instance, GameEvent.UPDATE_PLAYER_INFO, OnUpdatePlayerInfo);
		EventManager.instance.AddEventListener(EventManager.instance, GameEvent.GET_HERO_INFO, OnGetHeroInfo);
		rewardList = new List<VipRewardInfo>();
	}

	/// <summary>
	/// 当喇叭数量变化的时候
	/// </summary>
	/// <param name="args">喇叭数量</param>
	void OnUpdateFreeHornTimesResp (params object[] args)
	{
		// The message body arrives in args[1]; its times value is cast to int.
		lastFreeHornTimes = (int)(args [1] as CardFreeHornTimesResp).times;
	}

	/// <summary>
	/// 当获取英雄数据的时候(实现每次上线只显示一次VIP特权)
	/// </summary>
	/// <param name="args">数据</param>
	void OnGetHeroInfo (params object[] args)
	{
		// Setting the baseline here stops the first player-info update after login from opening
		// the VIP panel.
		lastVip = PlayerManager.me.vip;
		lastVipExp = PlayerManager.me.vip_exp;
	}
	
	void OnUpdatePlayerInfo(params object[] args)
	{
		bool isVipChange = GetVipFlag();
		if(isVipChange)
		{
			// When returning is requested, the close parameter names the panel and page to reopen;
			// otherwise the panel gets a null close parameter.
			CloseParam close = new CloseParam();
			if(isNeedComeBack)
			{
				close.name = "UI/Prefab/LastActivity/LastActivityComPanel";
				close.funEx = "UI/Prefab/Activity/Page/InvestPanel";
			}
			else
			{
				close = null;
			}
			UIManager.instance.ShowUIPanel("UI/Prefab/Vip/VipPanel", true, string.Empty, 0, close, 100);
			// The baseline moves only after the panel is shown, so the panel opens once per level
			// change.
			lastVip = PlayerManager.me.vip;
		}
		// The bar refreshes on either a level change or an experience change, and the experience
		// baseline is updated first.
		if(isVipChange || PlayerManager.me.vip_exp != lastVipExp)
		{
			lastVipExp = PlayerManager.me.vip_exp;
			if (VipBar.self)
			{
				VipBar.self.UpdateInfo ();
			}
		
		}
	}

	bool GetVipFlag()
	{
		if(PlayerManager.me.vip == lastVip)
		{
			return false;
		}
		return true;
	}
	
	void OnSceneEntered(params object[] args)
	{
		// Sent with no body on every scene entry; OnRewardListResp handles the answer.
		SocketManager.instance.SendMessage((int)MessageType.GET_PLAYER_VIP_REWARD_LIST_REQ, null);
	}
	
	void OnRewardListResp(params object[] args)
	{
		PlayerVipRewardListResp resp = args[1] as PlayerVipRewardListResp;
		// Builds a new list, so earlier entries are replaced rather than appended to.
		rewardList = new List<VipRewardInfo>(resp.list);
		if (VipBar.self)
		{
			VipBar.self.UpdateInfo ();
		}
		Facade.Instance.SendNotification("vip_update_panel");
	}
	/// <summary>
	/// 获得vip配置
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	public CardConfig GetVipCardConfig(int index)
	{
		// Returns null when no card config has this id.
		return cardConfigTpl.data.Find(delegate(CardConfig e) {
			return e.id == index;
		});
	}
	/// <summary>
	/// 获得年卡/月卡的信息
	/// </summary>
	/// <param name="index">年月卡的索引</param>
	/// <returns></returns>
	public CardInfo GetVipCardInfo(int index)
	{
		// Linear scan for the first card whose id equals index. When none matches, cardInfo still
		// holds the last element scanned, so null comes back only for an empty array.
		int length = NewActivityManager.instance.CIR.card_infos.Length;
		CardInfo cardInfo = null;
		for(int i=0;i<length;i++)
		{
			cardInfo = NewActivityManager.instance.CIR.card_infos[i];
			if(cardInfo.id == index)
				break;
		}
		return cardInfo;	
	}
	/// <summary>
	/// 获得奖励数据
	/// </summary>
	/// <param name="level">vip等级</param>
	/// <returns></returns>
	public VipRewardInfo GetAwardData(int level)
	{
		// Returns null for a level with no entry, including before the first reward-list response.
		return rewardList.Find(delegate(VipRewardInfo e) {
			return e.level == level;
		});
	}
	/// <summary>
	/// 获得vip奖励列表
	/// </summary>
	/// <returns></returns>
	public List<VipRewardInfo> GetAwardList()
	{
		return rewardList;
	}
	/// <summary>
	/// 获得哪些vip等级需要满足改功能
	/// </summary>
	/// <returns></returns>
	public int getVipLevelByFunctionId(int functionId)
	{
		// Returns the lowest level from 1 to 10 whose privilege list has this function with
		// non-null parms, or 0 if none does. For example, a function configured from level 3
		// upward returns 3.
		for(int i = 1; i <= VIP_MAX_LV; i++)
		{
			string vs = ManagerTemplate<VipManager>.instance.GetVipPrivilege(i, functionId);
			if(vs != null)
			{
				return i;
			}

		}
		return 0;
	}
	/// <summary>
	/// 获得某个vip等级的数据
	/// </summary>
	/// <param name="vip">vip等级</param>
	/// <returns></returns>
	public VipData GetData(int vip)
	{
		return _data.data.Find(delegate(VipData e) {
			return e.level == vip;
		});
	}
	/// <summary>
	/// 获得某个vip等级的配置
	/// </summary>
	/// <param name="vip">vip等级</param>
	/// <param name="functionID">功能ID</param>
	/// <returns></returns>
	public string GetVipPrivilege(int vip, int functionID)
	{
		// Null means either the level has no row or the row has no entry for this function.
		VipData data = GetData(vip);
		if(data == null)
		{
			return null;
		}
		VipPrivilege privilege = data.privilege.Find(delegate(VipPrivilege e) {
			return e.function == functionID;
		});
		if(privilege == null)
		{
			return null;
		}
		return privilege.parms;
	}
	/// <summary>
	/// 获得自己是否体验vip(需要配置体验vip的vipid)
	/// </summary>
	/// <returns></returns>
	public bool HasVipExperience()
	{
		// The experience level is a vip value outside the 1..VIP_MAX_LV range that the loops scan.
		return PlayerManager.me.vip == VIP_EXPERIENCE;
	}
	/// <summary>
	/// 获得vip体验的buff数据
	/// </summary>
	/// <returns></returns>
	public BuffData GetVipExperienceBuff()
	{
		List<BuffData> listBuffData = PlayerManager.instance.MyBuff();
		// Returns the first buff whose config dataType is 51, or null if there is none.
		return listBuffData.Find(delegate(BuffData e) {
			return e.infoCfg.dataType == 51;
		});
	}
	/// <summary>
	/// 检测自己是否有Vip可以领取
	/// </summary>
	/// <returns></returns>
	public bool CanGetVIPReward()
	{
		bool canGetVipReward = false;
		// Checks every level without stopping early. Levels with no reward info are skipped, and
		// any level whose state is 1 makes the result true.
		for(int i=1;i<=VIP_MAX_LV;i++)
		{
			VipRewardInfo viprewardinfo = ManagerTemplate<VipManager>.instance.GetAwardData(i);
			if(viprewardinfo!=null&&viprewardinfo.state == 1)	
			{
				canGetVipReward = true;									//有奖励可以领取
			}
		}
		return canGetVipReward;
	}
	/// <summary>
	/// 有免费的喇叭数量
	/// </summary>
	/// <returns>如果有至少一个，返回true</returns>
	public bool GetVipPrivilegeFreeTrumpet()
	{
		return this.lastFreeHornTimes > 0;
	}
	/// <summary>
	/// 有多少个免费喇叭
	/// </summary>
	/// <returns>免费喇叭个数</returns>
	public int GetFreeTrumpetCount()
	{
		return this.lastFreeHornTimes;
	}
	/// <summary>
	/// Disposal uses the same reset as init, so the baselines return to -1.
	/// </summary>
	protected override void OnDispose()
	{
		reset();
	}
	
	void reset()
	{
		lastVipExp = -1;
		lastVip = -1;
		ProtocolManager.RemoveListener((int)MessageType.GET_PLAYER_VIP_REWARD_LIST_RESP, OnRewardListResp);
		EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_ENTERED", OnSceneEntered);
		EventManager.instance.RemoveEventListener(PlayerManager.instance, GameEvent.UPDATE_PLAYER_INFO, OnUpdatePlayerInfo);
		EventManager.instance.RemoveEventListener(EventManager.instance, GameEvent.GET_HERO_INFO, OnGetHeroInfo);
	}


	/// <summary>
	/// 设置（字体和字体背景）
	/// </summary>
	/// <param name="vip">玩家VIP等级</param>
	/// <param name="card">月（年）卡状态</param>
	/// <param name="nGrid">VIP排列方式</param>
	/// <param name="nVipList">VIP字体背景及数字图片</param>
	/// <param name="Card">月（年）卡</param>

	public void GetPlayerVipAndCardInfo(int vip, byte card, UIGrid nGrid, UISprite[] nVipList,  UISprite Card)
	{
		
		// Everything is hidden first, so only the sprites set by the chosen branch below are
		// visible.
		for (int i = 0; i < nVipList.Length; i++)
		{
			nVipList[i].gameObject.SetActive(false);
		}
		Card.gameObject.SetActive(false);

		///VIP图片
		if (vip > 0)
		{
			// For levels 1–9 two sprites are shown, the second named from vip + 1; for example,
			// vip 3 gives "PH_TB_4". At level 0 or below no badge sprite is shown.
			if (vip < VipManager.VIP_MAX_LV)
			{
				nVipList[0].spriteName = "PH_TB_11";
				nVipList[0].gameObject.SetActive(true);
				nVipList[1].spriteName = "PH_TB_" + (vip + 1);
				nVipList[1].gameObject.SetActive(true);
			}
			else if (vip == VipManager.VIP_MAX_LV)
			{
				nVipList[0].spriteName = "PH_TB_11";
				nVipList[0].gameObject.SetActive(true);
				nVipList[1].spriteName = "PH_TB_2";
				nVipList[1].gameObject.SetActive(true);
				nVipList[2].spriteName = "PH_TB_1";
				nVipList[2].gameObject.SetActive(true);
			}
			else
			{
				nVipList[0].spriteName = "PH_TB_11";
				nVipList[0].gameObject.SetActive(true);
				nVipList[1].spriteName = "PH_TB_12";
				nVipList[1].gameObject.SetActive(true);
				nVipList[2].spriteName = "PH_TB_13";
				nVipList[2].gameObject.SetActive(true);
			}
		}
		
		// Card values 2 and 1 each get their own sprite; any other value still shows Card, using a
		// third sprite name.
		if (card == 2)
		{
			Card.spriteName = "ZJM_AN_91";
			Card.gameObject.SetActive(true);
		}
		else if (card == 1)
		{
			Card.spriteName = "ZJM_AN_90";
			Card.gameObject.SetActive(true);
		}
		else
		{
			Card.spriteName = "tiynu";
			Card.gameObject.SetActive(true);
		}
		// Re-lays out the grid after the visibility changes above.
		nGrid.Reposition();
	}

}
