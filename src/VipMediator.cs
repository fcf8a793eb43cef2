/*
 * Reacts to three VIP notifications through UIManager. SHOW_PANEL toggles the VIP panel,
 * UPDATE_PANEL redraws it if it is loaded, and SHOP_VIP_TIPS shows the tips popup, reusing one
 * that already exists. The VIP panel is looked up by its prefab path each time it is needed.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class VipMediator : Mediator {
	public static string NAME = typeof(VipMediator).Name;
	private VipScene _scene;

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string>();
		list.Add(VipNotes.SHOW_PANEL);
        list.Add(VipNotes.UPDATE_PANEL);
        list.Add(VipNotes.SHOP_VIP_TIPS);
        return list;
	}
	public override void HandleNotification (INotification notification)
	{
		switch( notification.Name ){
		case VipNotes.SHOW_PANEL:
			OnShowPanel( );
			break;
        case VipNotes.UPDATE_PANEL:
            OnUpdatePanel();
            break;
        case VipNotes.SHOP_VIP_TIPS:
            OnShowVipTips();
            break; 
        }
    }

    void OnShowVipTips()
    {
        VipTips vt = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Vip/VipTips") as VipTips;
        // The Unity object test is false when the popup is missing or destroyed, and then a new
        // one is created from the prefab.
        if (vt)
        {
            vt.Show();
        }
        else
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Vip/VipTips", false, string.Empty, 0, null, 100);
        }
        
    }

    void OnUpdatePanel ()
	{
		// _UI is null while the VIP panel is not loaded, so the update is skipped.
		if (_UI) {
			_UI.UpdatePanel ();
		}
	}

	void OnShowPanel ()
	{
		// Works as a toggle: the same notification opens the panel when it is hidden and closes it
		// when it is shown. VipView.OnClose uses this to close the panel.
		if( !ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Vip/VipPanel") ){
			ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Vip/VipPanel", true, string.Empty, 0, null, 100);
        }else{
			ManagerTemplate<UIManager>.instance.CloseUIPanel ("UI/Prefab/Vip/VipPanel");
		}
	}
	private VipView _UI { get { return ManagerTemplate<UIManager>.instance.getPanel ("UI/Prefab/Vip/VipPanel") as VipView; } }
	public VipMediator (object data) : base(VipMediator.NAME) {
		
	}
	public override void OnRegister ()
	{

	}
	public override void OnRemove ()
	{

	}
}
