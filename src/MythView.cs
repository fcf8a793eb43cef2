/*
 * Drives a shop panel: on init it wires the refresh, tips and recharge buttons, fills the pooled
 * item list from MythManager's shop info, shows currency balances and the refresh time, and
 * updates a red-point node. Pressing refresh with too little money opens the charge panel.
 * Otherwise it disables the button, sends a refresh request through MythCommand, and re-enables it
 * after refreshCD seconds through Reset. isValidRefresh is written by UpdateRefreshCost and read
 * by OnRefresh, and _Init computes it through UpdateLuckyPanel before any click can arrive.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using NetProtocol;
using UnityEngine;

public class MythView : Panel
{
	public UIButton refresh;
	public UIButton tips;
	public UILabel refreshTime;
	public UIScrollView itemView;
	public PoolViewItem itemPoolViewItem;
	public ClonePrefab bindCoinCP;
	public ClonePrefab bindYuanbaoCP;
	public ClonePrefab yuanbaoCP;
	public ClonePrefab refreshCostCP;
	public UIButton recharge;
	public float refreshCD = 1f;

	/// <summary>
	/// Stays false until UpdateRefreshCost runs; after that it is true only when the player's money
	/// in RefreshType covers RefreshCost.
	/// </summary>
	private bool isValidRefresh;

	private CurrencyOption bindCoin
	{
		get { return bindCoinCP.GetObject<CurrencyOption>(true); }
	}

	private CurrencyOption bindYuanbao
	{
		get { return bindYuanbaoCP.GetObject<CurrencyOption>(true); }
	}

	private CurrencyOption yuanbao
	{
		get { return yuanbaoCP.GetObject<CurrencyOption>(true); }
	}

	private CurrencyOption refreshCost
	{
		get { return refreshCostCP.GetObject<CurrencyOption>(true); }
	}

	protected override void _Init()
	{
		Pool.GetComponent<UIEventListener>(refresh).onClick = OnRefresh;
		Pool.GetComponent<UIEventListener>(tips).onClick = OnTips;
		Pool.GetComponent<UIEventListener>(recharge).onClick = x => {
			CloseParam closeParam = new CloseParam();
			closeParam.name = "UI/Prefab/Myth/MythPanel";
			Facade.Instance.SendNotification("recharge_show_panel", closeParam);
		};

		UpdateShopList();
		UpdateLuckyPanel();
		UpdateRefreshTime();
		

		RedPointEventData redPointData = new RedPointEventData(RedPointEventData.FuncType.FET_MYTH_SHOP,0);
		ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)redPointData._FunctionType, redPointData.nData, true);
	}

	private void UpdateRefreshCost()
	{
		PlayerAllInfo allInfo = PlayerManager.me;
		string refreshType = ManagerTemplate<MythManager>.instance.RefreshType;
		isValidRefresh = true;
		// Money is compared in the currency named by RefreshType; for example, a cost of 50 with
		// 30 held marks the refresh invalid.
		if (ManagerTemplate<PlayerManager>.instance.GetPlayerMoney(ManagerTemplate<MythManager>.instance.RefreshType) < ManagerTemplate<MythManager>.instance.RefreshCost)
		{
			isValidRefresh = false;
		}

		CurrencyParam param = CurrencyParam.Create(refreshType, ManagerTemplate<MythManager>.instance.RefreshCost);
		param.isInvalid = isValidRefresh;
		param.maskColor = param.maskColor = ColorUtil.Create(254, 255, 194);
		refreshCost.Init(param);
		// Re-enabling here is how Reset ends the cooldown that OnRefresh starts.
		refresh.isEnabled = true;
	}

	public void UpdateRefreshTime()
	{
		refreshTime.text = ManagerTemplate<TimeManager>.instance.GetDateByFormat(ManagerTemplate<MythManager>.instance.RefreshTime, "HH:mm:ss");
	}

	/// <summary>
	/// Pads values below 10 with a leading zero, so 7 becomes "07" and 12 stays "12".
	/// </summary>
	private string GetNum(int value)
	{
		if (value < 10)
		{
			return "0" + value;
		}
		return value.ToString();
	}

	private void OnTips(GameObject go)
	{
		Facade.Instance.SendNotification("show_myth_tips_panel");
	}

	private void OnRefresh(GameObject go)
	{
		// An unaffordable refresh opens the charge panel and passes this panel's prefab path in a
		// CloseParam.
		if (!isValidRefresh)
		{
			CloseParam param = new CloseParam();
			param.name = "UI/Prefab/Myth/MythPanel";
			JumpChargePanel.Show(param);
		}
		else
		{
			// Disabling the button first blocks repeat clicks until Reset runs refreshCD seconds
			// later and re-enables it.
			refresh.isEnabled = false;
			Invoke("Reset", refreshCD);
			Facade.Instance.SendNotification(MythCommand.NAME, 1, "myth_refresh_req");
		}
	}

	/// <summary>
	/// Invoke calls this method by its name string, so renaming it silently breaks the cooldown.
	/// </summary>
	void Reset()
	{
		UpdateRefreshCost();
	}


	private void ClearLuckyList()
	{
	}

	private void GenerateShopList()
	{
		List<ShopInfo> itemList= ManagerTemplate<MythManager>.instance.ShowInfoList;
		if (itemList == null)
			return;

		// Init returns every existing item to the pool, so the list is rebuilt rather than
		// appended to.
		itemPoolViewItem.Init();
		itemList.ForEach( e => {

			MythItem item = itemPoolViewItem.Add<MythItem>();
			// Each lambda captures its own item, so a click goes to the MythItem that was clicked.
			Pool.GetComponent<UIEventListener>(item).onClick = go => item.ClickItem();
			item.SetData( e );
		});
	}

	internal void UpdateShopList()
	{
		GenerateShopList();
		// The short delay lets the items added in this call be laid out together;
		// PoolViewItem.Reposition then waits two more frames before the grid moves them.
		Invoke("RepositionShopList",0.01f);
	}

	private void RepositionShopList()
	{
		itemPoolViewItem.Reposition();
		itemView.ResetPosition();
	}

	internal void UpdateLuckyPanel()
	{
		// The cost is recomputed first so that isValidRefresh reflects current money before the
		// balances are shown.
		UpdateRefreshCost();
		PlayerAllInfo allInfo = PlayerManager.me;
		bindCoin.Init(CurrencyParam.Create("bind_coin", allInfo.bind_coin));
		bindYuanbao.Init(CurrencyParam.Create("bind_gold", allInfo.bind_gold));
		yuanbao.Init(CurrencyParam.Create("gold", allInfo.gold));
	}
}
