/*
 * Opens or closes the Wakan panel through UIManager when WAKAN_SHOW_PANEL arrives, and listens to
 * no other note. WakanView.OnClosePanel sends the same note, so closing goes through this toggle.
 * NAME is what WakanModule uses to remove the mediator.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;
using System.Collections.Generic;
/// <summary>
/// Wakan界面显示才整理，创建数据对象，初始化ui界面组建，监听，初始化面板数据信息，
/// </summary>
public class WakanMediator : Mediator {
	public new static string NAME = "WakansMediator";
	WakanView _UI;

	public WakanMediator (object data) : base(NAME)
	{
		
	}
	
	public override void OnRegister ()
	{

	}
	
	public override void OnRemove ()
	{
		
	}


	
	public override IList<string> ListNotificationInterests ()
	{
		List<String> list = new List<string>();
		list.Add(WakanNotes.WAKAN_SHOW_PANEL);
		return list;
	}
	
	public override void HandleNotification (INotification notification)
	{

		switch( notification.Name ){
		case WakanNotes.WAKAN_SHOW_PANEL:
			OnShowPanel( );
			break;
		default:
			break;
		}
	}

	void OnShowPanel ()
	{
		// Opens the panel when it is not shown and closes it when it is.
		if( !ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Wakan/WakanPanel") ){
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Wakan/WakanPanel", true, string.Empty, 0, null, 100);
        }
		else {
            ManagerTemplate<UIManager>.instance.CloseUIPanel ("UI/Prefab/Wakan/WakanPanel");
        }	
	}
}
