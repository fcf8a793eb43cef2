/*
 * PureMVC mediator for the Myth shop UI. It looks up the panel and the dialog by prefab path on
 * every access, so both are null while closed. Show notifications act as toggles, opening a panel
 * when absent and closing it when present. Update notifications refresh the main panel only while
 * it is open. It also refreshes the lucky panel on every player info update.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class MythMediator : Mediator {
	//视图名
	public new static string NAME = "MythMediator"; 

	private MythView _UI
	{
		get {
			return ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Myth/MythPanel") as MythView;
		}
	}

	private MythDialog _Dialog
	{
		get {
			return ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Myth/MythDialog") as MythDialog;
		}
	}

	public MythMediator (object data) : base(NAME)
	{ }
	
	//接受到事件后处理逻辑
	public override IList<string> ListNotificationInterests ()
	{
		List<string> notes = new List<string> ();
		notes.Add (MythNotes.UPDATE_SHOP_LIST);
		notes.Add (MythNotes.UPDATE_PANEL);
		notes.Add (MythNotes.UPDATE_LUCKY_LIST);
		notes.Add (MythNotes.SHOW_PANEL);
		notes.Add (MythNotes.SHOW_DIALOG_PANEL);
		notes.Add (MythNotes.SHOW_TIPS_PANEL);
		return notes;
	}


	public override void HandleNotification (INotification notification)
	{
		switch(notification.Name){
		case MythNotes.UPDATE_SHOP_LIST:
			UpdateShopList();
			break;
		case MythNotes.UPDATE_PANEL:
			UpdateLuckyPanel();
			break;
		case MythNotes.SHOW_PANEL:
			OnShowPanel();
			break;
		case MythNotes.SHOW_DIALOG_PANEL:
			// The body is cast with as, so a missing or non-ShopInfo body yields null.
			OnShowDialogPanel(notification.Body as NetProtocol.ShopInfo);
			break;
		case MythNotes.SHOW_TIPS_PANEL:
			OnShowTipsPanel();
			break;
		}
	}

	private void OnShowTipsPanel()
	{
		if(ManagerTemplate<UIManager>.instance.getPanel ("UI/Prefab/Myth/MythTipsDialog") == null)
		{
			ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Myth/MythTipsDialog" , false ,string.Empty ,0,null , 100);
		}
		else
		{
			ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Myth/MythTipsDialog");
		}
	}

	private void OnShowDialogPanel(NetProtocol.ShopInfo shopInfo)
	{
		// Sending this while the dialog is open closes it, which is how MythDialog's Close works;
		// the shopInfo is then unused. Only a freshly shown dialog receives the entry.
		if(_Dialog == null)
		{
			GameObject go = ManagerTemplate<UIManager>.instance.ShowUIPanel ("UI/Prefab/Myth/MythDialog" , false ,string.Empty ,0,null , 100);
			go.GetComponent<MythDialog>().UpdateDialog(shopInfo);
		}
		else
		{
			ManagerTemplate<UIManager>.instance.CloseUIPanel ("UI/Prefab/Myth/MythDialog");
		}
	}

	private void OnShowPanel() {
		if (_UI == null) {
			ManagerTemplate<UIManager>.instance.ShowUIPanel ("UI/Prefab/Myth/MythPanel" , true , string.Empty, 0, null , 100);
		} else {
			ManagerTemplate<UIManager>.instance.CloseUIPanel ("UI/Prefab/Myth/MythPanel");
		}
	}
	
	private void UpdateLuckyPanel(){
		if (_UI == null) {
			return;
		}
		_UI.UpdateLuckyPanel ();
	}
	
	private void UpdateShopList()
	{
		if (_UI == null) {
			return;
		}
		_UI.UpdateShopList();
		_UI.UpdateRefreshTime();
	}

	/// <summary>
	/// Added here and removed in OnRemove with the same handler, so the listener lives only while
	/// the mediator is registered.
	/// </summary>
	public override void OnRegister ()
	{
		EventManager.instance.AddEventListener (ManagerTemplate<PlayerManager>.instance , "UPDATE_PLAYER_INFO" , OnPlayerInfoUpdate, false, false);
	}

	void OnPlayerInfoUpdate(params object [ ] args)
	{
		UpdateLuckyPanel ();
	}

	
	public override void OnRemove ()
	{
		EventManager.instance.RemoveEventListener (ManagerTemplate<PlayerManager>.instance , "UPDATE_PLAYER_INFO" , OnPlayerInfoUpdate);
	}
}
