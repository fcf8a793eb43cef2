/*
 * Confirms the purchase of encounter energy with gold. Price, energy gained and today's count come
 * from DungeonManager's nEncounterResp, and the buy limit comes from the player's VIP level. The
 * button handler sends the buy request through DungeonsCommand when the player has enough gold,
 * and otherwise opens the recharge panel.
 */
using UnityEngine;
using NetProtocol;

public class JingliBuy : Panel
{
	public UILabel txtTitle;
	public UILabel goldCount;
	public UILabel jingliCount;
	public UILabel txtTimes;
	public UIButton buyBtn;

	public ClonePrefab playerMoney;

	private Config.EnergyBuy cfgbuy;
	private int price;
	private int maxBuyTimes;
	private int buyTimes;

	/// <summary>
	/// Wired once, while _Init refreshes the figures on each showing.
	/// </summary>
	protected override void _FirstInit()
	{
		Pool.GetComponent<UIEventListener>(buyBtn).onClick = buyJingli;
	}
	
	protected override void _Init()
	{
		update();
	}
	
	protected override void _Dispose()
	{
	}

	protected void update()
	{
		update(ManagerTemplate<DungeonManager>.instance.nEncounterResp);
	}

	/// <summary>
	/// The config is keyed by the purchase number that comes next. After 2 buys, entry 3 supplies
	/// the price and the energy amount. A null resp or a missing config throws here.
	/// </summary>
	private void update(AdventureQueryAllResp resp)
	{
		maxBuyTimes = ManagerTemplate<DungeonManager>.instance.GetVipBuyChanceby(PlayerManager.me.vip.ToString());
		buyTimes = resp.buy_time;

		cfgbuy = ManagerTemplate<DungeonManager>.instance.GetEnergyBuyCfg((byte)(buyTimes + 1));
		price = cfgbuy.price[0].val;

		txtTitle.text = "是否使用" + price + "元宝兑换精力?";
		goldCount.text = price.ToString();
		jingliCount.text = cfgbuy.value.ToString();
		txtTimes.text = "今日购买次数:" + buyTimes + "/" + maxBuyTimes;

		playerMoney.SetActive(true);
		playerMoney.GetObject<CurrencyOption>(true).Init(CurrencyParam.Create("gold", PlayerManager.me.gold));
	}

	private void buyJingli(GameObject go)
	{
		// The price checked is the one cached by the last update call. The type string routes to
		// proxy.BuyEncounterEnergy.
		if (PlayerManager.me.gold >= price)
		{
			AdventureBuyEnergyReq req = new AdventureBuyEnergyReq();
			req.type = 1;
			req.num = 1;
			PureMVC.Patterns.Facade.Instance.SendNotification(DungeonsCommand.NAME, req, "ENCOUNTER_BUY_REQ");
		}
		else
		{
			CloseParam param = new CloseParam();
			param.name = "UI/Prefab/Dungeons/FloorPanel";
			param.funEx = "3";
			JumpChargePanel.Show(param);
		}
		// The panel closes in both branches, whether a request was sent or the recharge panel was
		// opened.
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Dungeons/JingliBuy");
	}
}
