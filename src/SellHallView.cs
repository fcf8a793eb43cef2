/*
 * Runs the auction hall as a navigation panel with three tabs, whose labels and prefab paths are
 * set by index before base initialisation. Each frame it compares the player's gold with the last
 * shown value and reformats the label only on change. The recharge button raises a
 * "recharge_show_panel" notification whose CloseParam carries this panel's resource name.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class SellHallView : NavigationPanel {
	public UIButton btnRecharge;
	public UILabel txtGold;
	/// <summary>
	/// Starts at -1, so the first Update writes the label unless gold is itself -1.
	/// </summary>
	private int lastGold = -1;

	protected override void _FirstInit() {
        // Names and prefab paths pair by index and must be set before base._FirstInit runs.
        btnNameList = new string[] { "购买物品", "出售物品" , "交易记录" };
        btnViewPathList = new string[] { "UI/Prefab/SellHall/PageBuy", "UI/Prefab/SellHall/PagePut" , "UI/Prefab/SellHall/PageLog" };
		base._FirstInit();
	}

	void Update() {
		if (lastGold != PlayerManager.me.gold) {
			lastGold = PlayerManager.me.gold;
			txtGold.text = SimpleCalculator.FormatNum_Tenthousand(PlayerManager.me.gold);
		}
	}

	public void ShowWaitView(bool isShow = true) {
        // Forwards to the first SellPageBuy found among the children.
        GetComponentInChildren<SellPageBuy>().ShowWaitView(isShow);
	}

	void Awake() {
		base.Awake();
		Pool.GetComponent<UIEventListener> (btnRecharge).onClick = this.OnClickedRechargeButton;

	}

	void OnClickedRechargeButton(GameObject go) {
		//显示充值界面
		CloseParam param = new CloseParam();
		param.name = ResConfig.SELL_HALL_PANEL;
		Facade.Instance.SendNotification("recharge_show_panel", param);
	}
	
}
