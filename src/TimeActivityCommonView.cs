/*
 * Shows one time-limited activity: its introduction, its reward rows and a ranking popup opened on
 * demand. Each time the view is enabled, it finds the activity response by subType, which also
 * sets actId. The shared TimeActivityViewCommonUtil then fills the labels and clones the reward
 * rows. Start registers the view in the manager's dictionary under actId and listens for protocol
 * 20052, whose rank data fills the popup opened by the rank button.
 */
using System;
using System.Collections.Generic;
using Config;
using PrireLin.Managers;
using NetProtocol;
using UnityEngine;

public class TimeActivityCommonView : UIViewBase
{
	public GameObject nItem;

	public UILabel title;

	public UILabel desc;

	public UILabel timeDesc;

	public UILabel myRankName;

	public UILabel myRank;

	public UISprite mySprite;

	public UIScrollView view;

	public UIButton rankInfo;

	public UIButton shopLinked;

	public UILabel shopName;

	public ClonePrefab rankClone;

	/// <summary>
	/// Must be set with setSubType before the view is enabled, because OnEnable finds the response
	/// by this value.
	/// </summary>
	private int subType;

	protected TimeActivityInfoResp Resp;

	/// <summary>
	/// Copied from time_act_info.id in setTimeActivityResp, and stays 0 until a response is found.
	/// </summary>
	protected int actId;

	private ActivityRankTitle rankTitle;

	private bool isPlayer;

	private CfgActivityActivityData cfg;

	protected List<GodArmorRankItem> nItemList = new List<GodArmorRankItem>();

	protected TimeActivityViewCommonUtil util = new TimeActivityViewCommonUtil();

	private void Start()
	{
		nItem.SetActive(false);
		// Unity runs OnEnable before Start on an active object, so the key used here is the actId
		// that OnEnable has already resolved.
		ManagerTemplate<NewActivityManager>.instance.AllTimeActivityUIViewBaseDictionary[actId] = this;
		Pool.GetComponent<UIEventListener>(shopLinked).onClick = shopLinkedBtn;
		Pool.GetComponent<UIEventListener>(rankInfo).onClick = getRankInfo;
		ProtocolManager.instance.AddProtocolListener(20052, OnRankInfoResp);
	}

	private void OnDestroy()
	{
		ProtocolManager.instance.RemoveProtocolListener(20052, OnRankInfoResp);
	}

	private void OnDisable()
	{
		rankClone.SetActive(false);
	}

	private void OnRankInfoResp(object[] args)
	{
		GetRankInfoResp rankInfo = args[1] as GetRankInfoResp;
		setRankInfo(rankInfo);
	}

	private void OnEnable()
	{
		// The order matters. cfg must be loaded before getTitle and isPlayerRankAct read it. Resp
		// is then replaced by what setIntroduce returns, and a null result skips the reward rows.
		setTimeActivityResp();
		if (Resp != null)
		{
			cfg = ManagerTemplate<NewActivityManager>.instance.GetTimeActConfigByID(actId);
			getTitle();
			isPlayer = isPlayerRankAct();
			Resp = util.setIntroduce(actId, title, desc, timeDesc, myRankName, myRank, mySprite, rankInfo, shopLinked, shopName);
			if (Resp != null)
			{
				util.SetInfo(Resp, nItem, nItemList);
			}
			view.ResetPosition();
		}
	}

	/// <summary>
	/// Re-fetches the response by subType and refreshes only the reward rows. The introduction
	/// labels keep what OnEnable wrote.
	/// </summary>
	public override void BaseUpdateData(object da)
	{
		setTimeActivityResp();
		if (Resp != null)
		{
			util.SetInfo(Resp, nItem, nItemList);
		}
	}

	private void shopLinkedBtn(GameObject go)
	{
		string shopPanel = util.getShopPanel(actId);
		// A null shopAddress or the literal string "null" means there is no linked shop, so the
		// click does nothing.
		if (shopPanel == null || shopPanel.Equals("null"))
		{
			return;
		}
		CloseParam cParam = new CloseParam();
		cParam.name = "UI/Prefab/ExcitingAct/OpenServiceComPanel";
		// cParam names the panel to show on close and passes this object's key index, taken from
		// its name, as funEx.
		cParam.funEx = OpenServiceComPanel.getKeyIndex(gameObject.name) + "";
		ManagerTemplate<UIManager>.instance.ShowUIPanel(shopPanel, true, string.Empty, 2, cParam, 100);
	}

	public void setSubType(int subType)
	{
		this.subType = subType;
	}

	private void getRankInfo(GameObject go)
	{
		ManagerTemplate<NewActivityManager>.instance.GetRankInfoReq(actId);
		rankClone.SetActive(true);
	}

	private ActivityRankTitle getTitle()
	{
		if (cfg != null)
		{
			// Config subTypes 9, 11 and 13 get the alternative headings. A missing config or any
			// other subType falls back to the generic headings. Once rankTitle is set, it is kept.
			switch (cfg.subType)
			{
			case 9:
			case 11:
			case 13:
				rankTitle = new ActivityRankTitle("排行", "玩家昵称", "次数");
				break;
			}
		}
		if (rankTitle == null)
		{
			rankTitle = new ActivityRankTitle("排行", "名称", "详情");
		}
		return rankTitle;
	}

	private void setRankInfo(GetRankInfoResp rankInfo)
	{
		ActivityRankView activityRankView = (ActivityRankView)rankClone.instance;
		if (rankInfo != null)
		{
			// Copies rank number, name and value in order. A null response instead shows an empty
			// list with the player's own rank as 0.
			TimeActivityRankInfo[] rank_info = rankInfo.rank.rank_info;
			int num = rank_info.Length;
			ActivityRankInfo[] array = new ActivityRankInfo[num];
			for (int i = 0; i < num; i++)
			{
				TimeActivityRankInfo timeActivityRankInfo = rank_info[i];
				ActivityRankInfo item = new ActivityRankInfo(timeActivityRankInfo.no, timeActivityRankInfo.name, timeActivityRankInfo.value);
				array[i] = item;
			}
			activityRankView.setInfo(array, "排行", rankTitle, rankInfo.rank.my_rank_info.no, PlayerManager.me.id, isPlayer);
		}
		else
		{
			activityRankView.setInfo(new ActivityRankInfo[0], "排行", rankTitle, 0, PlayerManager.me.id, isPlayer);
		}
	}

	private bool isPlayerRankAct()
	{
		// way 4 marks a ranking activity, the same rule isRank uses in TimeActivityViewCommonUtil.
		if (cfg != null && cfg.way == 4)
		{
			return true;
		}
		return false;
	}

	protected void setTimeActivityResp()
	{
		Resp = ManagerTemplate<NewActivityManager>.instance.getTimeActivityResp(subType);
		if (Resp != null)
		{
			actId = Resp.time_act_info.id;
		}
	}
}
