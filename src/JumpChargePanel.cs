/*
 * Confirmation panel that leads to recharging. Show stores a CloseParam and opens this panel;
 * confirm opens the recharge panel and passes that CloseParam on, and deny or close just close
 * this panel.
 */
using UnityEngine;

public class JumpChargePanel : Panel {

	public UIButton btnConfirm;
	public UIButton btnDeny;
	public UIButton btnClose;
	/// <summary>
	/// Because this is static, whichever instance is open uses the value from the most recent Show.
	/// </summary>
	private static CloseParam _closeParam;
	protected override void _FirstInit () 
	{
		Pool.GetComponent<UIEventListener>(btnConfirm).onClick = OnClickbtnConfirm;
		Pool.GetComponent<UIEventListener>(btnDeny).onClick = OnClickbtnClose;
		Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;
	}
	void OnClickbtnClose(GameObject go)
	{
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Common4/Panel/JumpChargePanel");

	}
	void OnClickbtnConfirm(GameObject go)
	{
		ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Recharge/RechargePanel",true, "", 0, _closeParam, 100);
    }

	public static void Show(CloseParam closeParam = null)
	{
		_closeParam = closeParam;
		ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Common4/Panel/JumpChargePanel", false, "", 0, null, 100);
	}
}
