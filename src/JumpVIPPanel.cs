/*
 * Prompt panel that offers to open the VIP panel, with a second guide button that only
 * ShowVipStroge reveals. Show and ShowVipStroge store the CloseParam in a static field and open
 * the panel with a message, which _FunPanel writes into txtHint. OnEnable resets the layout to one
 * confirm button at x 0 with the second button hidden. setBt moves confirm to x -116 and shows the
 * second button, so its layout holds only if it runs after OnEnable.
 */
using UnityEngine;
using PrireLin.Managers;

public class JumpVIPPanel : Panel {

	public UIButton btnConfirm;
	public UIButton btnConfirm_2;
	public UIButton btnDeny;
	public UIButton btnClose;
	public UILabel txtHint;
	/// <summary>
	/// Static, so the most recent Show or ShowVipStroge call decides what the confirm button passes
	/// to the VIP panel.
	/// </summary>
	private static CloseParam _closeParam;
	protected override void _FirstInit () 
	{
		Pool.GetComponent<UIEventListener>(btnConfirm).onClick = OnClickbtnConfirm;
		Pool.GetComponent<UIEventListener>(btnConfirm_2).onClick = OnClickbtnConfirm_2;
		Pool.GetComponent<UIEventListener>(btnDeny).onClick = OnClickbtnDeny;
		Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnDeny;
	}

	void OnEnable()
	{
		Vector3 pos = new Vector3(0,btnConfirm.gameObject.transform.localPosition.y,btnConfirm.gameObject.transform.localPosition.z);
		btnConfirm.gameObject.transform.localPosition = pos;
		btnConfirm_2.gameObject.SetActive(false);
	}

	void OnClickbtnConfirm(GameObject go)
	{
		ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Vip/VipPanel",true, "", 0, _closeParam, 100);
	}
	void OnClickbtnConfirm_2(GameObject go)
	{
		// Dispatches the path-guide event, guides to the NPC with these fixed ids, then closes the
		// panel.
		EventManager.instance.DispatchEvent(ManagerTemplate<PathGuideManager>.instance,"MINI_MAP_PATH_GUIDE");
		ManagerTemplate<NpcManager>.instance.GuideToNPC(10004,1010002);
		OnClickbtnDeny(null);
	}
	void OnClickbtnDeny(GameObject go)
	{
		// Hides the second button before closing, so the panel is left in its plain layout.
		btnConfirm_2.gameObject.SetActive(false);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Common4/Panel/JumpVIPPanel");
    }

	public static void Show(string msg = "", CloseParam closeParam = null)
	{
		_closeParam = closeParam;
		ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Common4/Panel/JumpVIPPanel", false, msg, 0, closeParam, 100);
	}

	public static void ShowVipStroge(string msg = "", CloseParam closeParam = null)
	{
		_closeParam = closeParam;
		GameObject go=ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Common4/Panel/JumpVIPPanel", false, msg, 0, closeParam, 100);
		// Reads the component from the object ShowUIPanel returns and applies the two-button
		// layout to it.
		go.GetComponent<JumpVIPPanel>().setBt();
	}

	public void setBt()
	{
		// Only x changes; y and z keep their current values.
		Vector3 pos = new Vector3(-116,btnConfirm.gameObject.transform.localPosition.y,btnConfirm.gameObject.transform.localPosition.z);
		btnConfirm.gameObject.transform.localPosition = pos;
		btnConfirm_2.gameObject.SetActive(true);
	}

	public override void _FunPanel (string funType)
	{
		txtHint.text=funType;
	}
}
