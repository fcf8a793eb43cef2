/*
 * Mediator that reacts only to SHOW_FIRST_RECHARGE_PANEL, toggling the first-recharge panel: it
 * opens the panel when hidden and closes it when shown. Its register and remove hooks do nothing.
 */
using PrireLin.Managers;
using System.Collections.Generic;
using NetProtocol;
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Config;
using UnityEngine;

public class GiftMediator : Mediator {

	public static string NAME = "GiftMediator";
	
	private GiftScene _scene;
	private GiftView _UI;

	public GiftMediator (object data) : base(NAME) {}

	

	public override IList<string> ListNotificationInterests() {
		List<string> list = new List<string>();
		list.Add(GiftNotes.SHOW_FIRST_RECHARGE_PANEL);
		return list;
	}
	
	public override void HandleNotification(INotification notification) {
		switch (notification.Name) {
			case GiftNotes.SHOW_FIRST_RECHARGE_PANEL: OnShowFirstRechargePanel();break;
		}
	}

	#region 响应函数



	void OnShowFirstRechargePanel(){

        // Because the visibility is checked on each call, sending the notification repeatedly
        // alternates between opening and closing the panel.
        if (!UIManager.instance.isPanelShow("UI/Prefab/Gift/FirstRechargePanel")) {
			UIManager.instance.ShowUIPanel("UI/Prefab/Gift/FirstRechargePanel", true, string.Empty, 0, null, 100);

		}else{
            UIManager.instance.CloseUIPanel("UI/Prefab/Gift/FirstRechargePanel");
		}
		

	}

	#endregion
	


	public override void OnRegister () {
	}

	public override void OnRemove () {
	}

}
