/*
 * Mediator that handles three meridian notifications by working on the MeridiansPanel prefab
 * through UIManager. It toggles the panel open or closed, redraws its config text with the
 * level-up effect, and passes in the latest practice reply. The update handlers look the panel up
 * by path each time, so they do nothing while it is closed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;

public class MeridiansMediator : Mediator {

	public static string NAME = "MeridiansMediator";

	private MeridiansScene _scene ;
	private MeridiansPanel _UI ;

    public MeridiansMediator(object data) : base(NAME)
	{
		
	}
	
	public override IList<string> ListNotificationInterests()
	{
		List<string> listNotifications = new List<string>();

		listNotifications.Add("MERIDIANS_SHOW_PANEL");
		listNotifications.Add("MERIDIANS_INFO_UPDATE");
		listNotifications.Add("MERIDIANS_GET_PRACTICE_INFO_COM");

		return listNotifications;
	}
	
	public override void HandleNotification(INotification notification)
	{
		switch(notification.Name)
		{
			case "MERIDIANS_SHOW_PANEL":
				OnShowPanel();
				break;
			case "MERIDIANS_INFO_UPDATE":
                // This passes true to ShowConfigTxt, so the panel plays its level-up effect before
                // redrawing.
                OnMeridiansInfoUpdate();
				break;
			case "MERIDIANS_GET_PRACTICE_INFO_COM":
				OnGetPracticeInfoCom();
				break;
		}
		
	}

	/// <summary>
	/// The practice data is read from PlayerManager.practice, not from the notification body.
	/// </summary>
	private void OnGetPracticeInfoCom()
	{
		_UI = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Meridians/MeridiansPanel") as MeridiansPanel;
		if (_UI != null)
		{
			_UI.UpdatePraticeInfo(PlayerManager.practice);
		}
	}
	

	private void OnShowPanel()
	{
		if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Meridians/MeridiansPanel"))
		{
			ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Meridians/MeridiansPanel",true,string.Empty, 0, null, 100);
        }
		else
		{
			ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Meridians/MeridiansPanel");
		}
	}

    private void OnMeridiansInfoUpdate()
	{
        _UI = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Meridians/MeridiansPanel") as MeridiansPanel;
        if (_UI != null)
		{
            _UI.ShowConfigTxt(true);
		}
	}

    override public void OnRegister(){
    }
    override public void OnRemove()	{}
}
