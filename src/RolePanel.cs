/*
 * Top-level role panel that refreshes its info and equipment views when enabled, and again on
 * every EQUIPMENT_UPDATE event while enabled. It closes by sending a notification.
 */
using UnityEngine;
using PureMVC.Core;
using NetProtocol;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class RolePanel : UIViewBase {
	public UIButton btnClose;
	public RoleInfoView roleInfo;
	public RolePropertyView roleProperty;
	public RoleEquipView roleEquip;
	// Use this for initialization
	void Start () {
		
	}

    void OnEnable()
    {
        UpdateInfo();
		// 获取财富信息
		ManagerTemplate<ItemManager>.instance.GetInsureInfo();
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "EQUIPMENT_UPDATE", UpdateInfo);
    }
    void OnDisable()
    {
		// Must remove the same UpdateInfo delegate that OnEnable added, or the disabled panel
		// keeps refreshing.
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "EQUIPMENT_UPDATE", UpdateInfo);
    }
	void UpdateInfo(params object[] args){
		this.roleInfo.UpdatePlayerInfo(PlayerManager.me);
		this.roleInfo.UpdateEquip(ManagerTemplate<ItemManager>.instance.EquipList);
		this.roleEquip.UpdateEquipView(PlayerManager.PlayerVO);
	}
	void OnClickClose(GameObject go){
		// Invoke finds _close by name, so renaming that method stops the close, which runs 0.1
		// seconds later.
		Invoke("_close", 0.1f);
	}
	void _close(){
		Facade.Instance.SendNotification("ROLE_SHOW_PANEL");
	}
}
