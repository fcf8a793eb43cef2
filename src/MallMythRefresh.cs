/*
 * Drives the myth shop refresh control. UpdatePanel shows the next refresh time and either a
 * free-refresh label or the cost, and it records whether the player can afford a refresh.
 * OnRefresh either sends the player to the charge panel or sends the refresh request and locks the
 * button for refreshCD seconds, after which Reset redraws the panel.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using JsonFx.Json;
using Module.Log;
using NetProtocol;


public class MallMythRefresh : MonoBehaviour {

	/// <summary>
	/// Number of seconds the button stays disabled after a refresh.
	/// </summary>
	public float refreshCD = 1;

	// 总刷新时间
	public UILabel refreshTime;

	public UILabel freeLabel;

	private CurrencyOption costCurrency {
		get { return costCP.GetObject<CurrencyOption>(true); }
	}
	
	// 花费
	public ClonePrefab costCP;
	
	// 刷新按钮
	public UIButton refreshButton;

	// 当前是否可以刷新
	private bool isValidRefresh;

	// 本次刷新是否免费
	private bool isFree;
	public void UpdatePanel(){
		refreshTime.text = ManagerTemplate<TimeManager>.instance.GetDateByFormat(ManagerTemplate<MythManager>.instance.RefreshTime, "HH:mm:ss");

		// 如果免费次数为0
		if (ManagerTemplate<MythManager>.instance.FreeTimes == 0) {
			// 刷新免费的label
			freeLabel.text = string.Empty;
			// 刷新花费
			costCurrency.gameObject.SetActive(true);
			// 代表不是免费
			PlayerAllInfo info = PlayerManager.me;
			string moneyType = ManagerTemplate<MythManager>.instance.RefreshType;

			// 是否可以刷新
			isValidRefresh = true;
			
			// 判断
			if (ManagerTemplate<PlayerManager>.instance.GetPlayerMoney (ManagerTemplate<MythManager>.instance.RefreshType) < ManagerTemplate<MythManager>.instance.RefreshCost) {
				// A paid refresh is allowed only when the player's money of the refresh type
				// covers the cost.
				isValidRefresh = false;
			}
			
			CurrencyParam cp = CurrencyParam.Create(moneyType, ManagerTemplate<MythManager>.instance.RefreshCost);
			// 是否不足
			cp.isInvalid = isValidRefresh;
			cp.maskColor = cp.maskColor = ColorUtil.Create(254,255, 194);
			// 更新钱币
			costCurrency.Init(cp);

			// 表示这次刷新不是免费的
			isFree = false;
		} else {

			// A free refresh hides the cost and is always allowed.
			freeLabel.text = "[00ff00]本次免费[-]";
			// 隐藏消耗
			costCurrency.gameObject.SetActive(false);
			isValidRefresh = true;
			isFree = true;
		}

		// 刷新按钮
		refreshButton.isEnabled = true;
		// The click handler is bound again on each update.
		Pool.GetComponent<UIEventListener> (refreshButton).onClick = OnRefresh;
	}

	// 一秒限制一次
	private void Reset(){
		UpdatePanel ();
	}

	/// <summary>
	/// When the player cannot afford a refresh, this opens the charge panel with the shop panel
	/// name and funEx "3" instead of refreshing.
	/// </summary>
	private void OnRefresh(GameObject go){
		if (!isValidRefresh) {
			CloseParam cp = new CloseParam();
			cp.name = "UI/Prefab/Mall/ShopPanel";
			
			cp.funEx = "3";
			
			JumpChargePanel.Show(cp);
			return;
		}
		
		refreshButton.isEnabled = false;
		// After the delay, Reset calls UpdatePanel, which enables the button again.
		Invoke ("Reset", refreshCD);
		Facade.Instance.SendNotification (MythCommand.NAME, 1, "myth_refresh_req");
	}
}
