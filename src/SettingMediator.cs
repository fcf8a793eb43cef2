/*
 * Uses a PureMVC mediator to handle three setting notes. SHOW_SETTING_PANEL toggles the settings
 * panel. SHOW_SELECT_PANEL opens or closes the item picker inside it. SELECT_ITEM closes the
 * picker and hands the chosen item to the auto-attack view. SettingSelectPanel is the only record
 * of whether the picker is open, and the setting views reach it through notifications, not direct
 * calls.
 */
using System;
using System.Collections.Generic;
using PrireLin.Managers;
using PureMVC.Interfaces;
using UnityEngine;

public class SettingMediator: PureMVC.Patterns.Mediator {
	public static string NAME = "SettingMediator";
	public SettingMediator(System.Object data) : base(NAME) {
		// Construction throws when no Scene instance exists.
		if (Scene.Instance == null) throw new UnityException("App Error: Not exist Scene's instance.");
	}

	GameObject SettingPanel;
    SettingItemPanel SettingSelectPanel;

	public override IList<string> ListNotificationInterests() {
		List<string> data = new List<string>();
		data.Add(SettingNotes.SHOW_SETTING_PANEL);
        data.Add(SettingNotes.SELECT_ITEM);
        data.Add(SettingNotes.SHOW_SELECT_PANEL);
		return data;
	}

	public override void HandleNotification(INotification notification) {
		switch (notification.Name) {
		   case SettingNotes.SHOW_SETTING_PANEL:
				ShowPanel ();
				break;
            case SettingNotes.SHOW_SELECT_PANEL:
                ShowSelectPanel((string)notification.Body);
                break;
            case SettingNotes.SELECT_ITEM:
                OnSelectRecoveryItem(notification.Body as InvGameItem);
                break;

        }
	}

    /// <summary>
    /// If no picker is tracked, a non-empty type opens it and an empty type does nothing. If one is
    /// tracked, any call closes it. For example, clicking "MP" while the HP picker is open closes
    /// it rather than switching.
    /// </summary>
    void ShowSelectPanel(string type)
    {
        if (SettingSelectPanel == null)
        {
            if (type != String.Empty)
            {
                SettingPanelView settingPanelView = (ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Setting/SettingPanel") as SettingPanelView);
                SettingSelectPanel = settingPanelView.SettingItemPanel;
                settingPanelView.ShowSettingItemPanel(true);
                SettingSelectPanel.Show(type);
            }
        }
        else
        {
            SettingPanelView settingPanelView = (ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Setting/SettingPanel") as SettingPanelView);
            settingPanelView.ShowSettingItemPanel(false);
            SettingSelectPanel = null;
        }
    }

    void OnSelectRecoveryItem(InvGameItem item)
    {
        // The picker closes first, then setItem routes the item by the curType recorded in
        // AutoAtkSettingView.
        ShowSelectPanel(string.Empty);
        SettingPanelView settingPanelView = (ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Setting/SettingPanel") as SettingPanelView);
        settingPanelView.AutoATKView.setItem(item);
    }

	/// <summary>
	/// The settings panel is opened when hidden and closed when shown, so the same note both opens
	/// and closes it.
	/// </summary>
	void ShowPanel(){
		if (ManagerTemplate<UIManager>.instance.isPanelShow ("UI/Prefab/Setting/SettingPanel")) {
			ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Setting/SettingPanel");
			this.SettingPanel = null;
		}
		else{
			this.SettingPanel = ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Setting/SettingPanel" , true , string.Empty , 0, null , 100);
		}
	}
	

	public override void OnRegister() {
	}

	public override void OnRemove ()
	{
	}

}
