/*
 * Fixed recharge tab: its button opens the recharge panel with a return target built from this
 * object's name, and a refresh changes nothing.
 */
using UnityEngine;
using PureMVC.Patterns;

public class NewRechargePanel : NewActivityChild
{
	public UIButton btn;

	void Awake()
	{
		Pool.GetComponent<UIEventListener>(btn).onClick = go => {
            CloseParam param = new CloseParam();
            param.name = "UI/Prefab/LastActivity/LastActivityComPanel";
            param.funEx = LastActivityComPanel.getKeyIndex(this.gameObject.name).ToString();
            Facade.Instance.SendNotification("recharge_show_panel", param);
		};
	}

	protected override void OnUpdatePanel ()
	{
		
	}
}
