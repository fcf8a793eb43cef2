/*
 * Connects the rare-weapon network replies and UI notifications to the views inside the
 * RareComPanel panel. OnRegister subscribes to the GOD_WEAPON and GOD_WEAPON_PRACTICE_INFO
 * replies. Their responses go to RareWeaponView and RareWeaponRefreshView, and OnRemove removes
 * exactly the same handlers. HandleNotification routes three notifications: selecting a refresh
 * item, switching to the refresh page, and re-running SuipiComp on the practice panel. Each view
 * is looked up from the panel at the moment it is needed, so handlers do nothing while the panel
 * is not open.
 */
using UnityEngine;
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;
using NetProtocol;
using Config;
using System.Collections;
using PrireLin.Managers;

public class RareWeaponMediator : Mediator
{
    public static string NAME = "RareWeaponMediator";

    public RareWeaponMediator(System.Object DataManager): base(NAME)
    {
    }

    /// <summary>
    /// Looks the panel up on every access instead of caching it. It yields null when the panel is
    /// not open or has no RareWeaponView child, so every caller checks it before use.
    /// </summary>
    private RareWeaponView _UI
    {
        get
        {
            RareComPanel panel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/RareEquip/RareComPanel") as RareComPanel;
            return panel ? panel.GetComponentInChildren<RareWeaponView>() : null;
        }
    }

    private RareWeaponRefreshView _UI2
    {
        get
        {
            RareComPanel panel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/RareEquip/RareComPanel") as RareComPanel;
            return panel ? panel.GetComponentInChildren<RareWeaponRefreshView>() : null;
        }
    }

    /// <summary>
    /// Must list every name that HandleNotification switches on; a name left out here is never
    /// delivered to this mediator.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        var result = new List<string>();
        result.Add(RareWeaponNotes.RARE_WEAPON_REFRESH_CLICK_ITEM);
        result.Add(RareWeaponNotes.RARE_WEAPON_GOTO_REFRESH);
        result.Add("RARE_WEAR_SUIPI_COMP");

        return result;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case RareWeaponNotes.RARE_WEAPON_REFRESH_CLICK_ITEM:
                ClickRefreshItem();
                break;
            case RareWeaponNotes.RARE_WEAPON_GOTO_REFRESH:
                GotoRefreshPanel();
                break;
            case "RARE_WEAR_SUIPI_COMP":
                SuipiComp();
                break;
        }
    }

    private void SuipiComp()
    {
        if (_UI != null)
            _UI.nRareProperty.SuipiComp();
    }

    public override void OnRegister()
    {
        // OnRemove passes these same method groups, so each removal there matches a registration
        // here.
        ProtocolManager.instance.AddProtocolListener((ushort)Protocol.GOD_WEAPON, OnGetRareWeaponInfoResp);
        ProtocolManager.instance.AddProtocolListener((ushort)Protocol.GOD_WEAPON_PRACTICE_INFO, OnGetRareWeaponRefreshInfoResp);
        EventManager.instance.AddEventListener(EventManager.instance, "FIRST_ENTER_MAP", this.FirstLoad);

    }
    public override void OnRemove()
    {
        ProtocolManager.instance.RemoveProtocolListener((ushort)Protocol.GOD_WEAPON, OnGetRareWeaponInfoResp);
        ProtocolManager.instance.RemoveProtocolListener((ushort)Protocol.GOD_WEAPON_PRACTICE_INFO, OnGetRareWeaponRefreshInfoResp);
        EventManager.instance.RemoveEventListener(EventManager.instance, "FIRST_ENTER_MAP", this.FirstLoad);
    }

    private void FirstLoad(params object[] args)
    {
    }

    private void OnGetRareWeaponInfoResp(params object[] args)
    {
        // The reply object is read from args[1]. If it is not a GodWeaponInfoResp, the cast gives
        // null and the reply is dropped.
        GodWeaponInfoResp resp = args[1] as GodWeaponInfoResp;
        if (resp != null)
        {
            if (_UI != null)
            {
                _UI.UpdatePanel(resp);
            }
        }
    }

    private void OnGetRareWeaponRefreshInfoResp(params object[] args)
    {
        GodWeaponPracInfoResp resp = args[1] as GodWeaponPracInfoResp;
        if (resp != null)
        {
            if (_UI2 != null)
            {
                _UI2.UpdatePanel(resp);
            }
        }
    }

    private void ClickRefreshItem()
    {
        // Acts only once a choice is stored in ChoiceRareWeaponRefresh, which
        // RareWeaponRefreshListItem.ClickBt sets before sending this notification.
        if (ManagerTemplate<CrossServiceBattleManager>.instance.ChoiceRareWeaponRefresh != null)
        {
            if (_UI2 != null)
            {
                _UI2.ClickItemForRefresh();
            }
        }
    }

    private void GotoRefreshPanel()
    {
        RareComPanel panel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/RareEquip/RareComPanel") as RareComPanel;
        if (panel)
        {
            panel.GotoRefreshPanel();
        }
    }
}
