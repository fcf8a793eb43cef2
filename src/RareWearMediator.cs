/*
 * Keeps the rare-wear screen and its red point in step with server data. On registration it
 * listens for the god-armor info message and for the first map entry. Entering the map posts an
 * info request. Each reply is cached and pushed to the RareWearView inside RoleComPanel when that
 * panel exists, and it is used to recompute the ROLE_RARE_WEAR red point. Item-click notifications
 * redraw the view, and fragment-change notifications refresh the view, the shop panel and the red
 * point from the cached reply.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using NetProtocol;
using UnityEngine;
using PrireLin.Managers;

public class RareWearMediator : Mediator
{
    public static string NAME = "RareWearMediator";
    /// <summary>
    /// This is the same message ID that RareWearProxy sends its info request on, so the reply to
    /// that request arrives in OnGetRareWearInfoResp.
    /// </summary>
    private const int GOD_ARMOR_INFO_MSG_ID = 15562;
    private GodArmorResp _respinfo;
    /// <summary>
    /// This property is looked up on every access, so it returns null whenever RoleComPanel is not
    /// loaded. Callers check for null before each use.
    /// </summary>
    private RareWearView _UI
    {
        get
        {
            RoleComPanel _pl = (RoleComPanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/BackPack/RoleComPanel");
            if (_pl)
            {
                return _pl.GetComponentInChildren<RareWearView>();
            }
            return null;
        }
    }

    private ShopComPanel _ShopUI
    {
        get
        {
            ShopComPanel _pl = (ShopComPanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Npc/ShopComPanel");
            if (_pl)
            {
                return _pl;
            }
            return null;
        }
    }
    

    public RareWearMediator(object DataManager)
        : base(NAME)
    {
    }

    //消息list
    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add(RareWearNotes.RARE_WEAR_CLICK_ITEM);
        list.Add(RareWearNotes.RARE_WEAR_SUIPI_COMP);
        return list;
    }


    //消息处理
    public override void HandleNotification(INotification notification)
    {

        switch (notification.Name)
        {
            case RareWearNotes.RARE_WEAR_CLICK_ITEM:
                ClickRareWear();
                break;
            case RareWearNotes.RARE_WEAR_SUIPI_COMP:
                SuipiComp();
                break;
        }
    }


    public override void OnRegister()
    {
        ProtocolManager.instance.AddProtocolListener(GOD_ARMOR_INFO_MSG_ID, OnGetRareWearInfoResp);
        EventManager.instance.AddEventListener(EventManager.instance,"FIRST_ENTER_MAP" ,FirstLoad);
    }
    public override void OnRemove()
    {
        // The handlers removed here must be the same delegates added in OnRegister, or the
        // mediator keeps receiving messages after removal.
        ProtocolManager.instance.RemoveProtocolListener(GOD_ARMOR_INFO_MSG_ID, OnGetRareWearInfoResp);
        EventManager.instance.RemoveEventListener(EventManager.instance,"FIRST_ENTER_MAP",FirstLoad);
    }

    void FirstLoad(params object[] args)
    {
        SendNotification(RareWearCommand.NAME, null, RareWearNotes.RARE_WEAR_INFO_REQ);
        ManagerTemplate<RewardManager>.instance.GetWheelPanelInfoReq();
    }

    void OnGetRareWearInfoResp(params object[] args)
    {
        // The response is read from the second argument. Anything that is not a GodArmorResp is
        // ignored, and the cached reply stays as it was.
        GodArmorResp _resp = args[1] as GodArmorResp;
        if (_resp != null)
        {
            // The reply is cached so that SuipiComp can re-evaluate the red point later without
            // sending a new request.
            _respinfo = _resp;
            if (_UI != null)
            {
                _UI.nRareWearListShow(_resp);
            }
            ShineForRareWear(_resp);

        }
    }

    private void ShineForRareWear(GodArmorResp resp)
    {

        // The red point is turned on (1) as soon as an item has a config for its id and level and
        // the manager reports it for a red point, and the method then returns early. It is set to
        // 0 only when no item qualifies.
        for (int i = 0; i < resp.item_infos.Length; i++)
        {
            Config.GodEquipData _cfg = ManagerTemplate<CrossServiceBattleManager>.instance.GetCfgByIDandLV(resp.item_infos[i].id,resp.item_infos[i].lv);
            if (_cfg != null && ManagerTemplate<CrossServiceBattleManager>.instance.ShowRedPointForLoard(resp.item_infos[i],_cfg))
            {
                ManagerTemplate<RedPointManager>.instance.updateRedPoint("ROLE_RARE_WEAR", 1);
                return;
            }
        }

        ManagerTemplate<RedPointManager>.instance.updateRedPoint("ROLE_RARE_WEAR", 0);
    }

    private void ClickRareWear()
    {
        if (_UI != null)
        {
            // Redraws the panel for the config currently held in
            // CrossServiceBattleManager.ChoiceRareWear.
            _UI.nRefreshPanel(ManagerTemplate<CrossServiceBattleManager>.instance.ChoiceRareWear);
        }        
    }

    void SuipiComp()
    {
        if (_UI != null)
        {
            _UI.SuipiComp();//碎片发生变化
            _UI.Shine();
        }
        // A fragment change also refreshes the shop's refresh info when the shop panel is loaded.
        if (_ShopUI != null)
        {
            _ShopUI.nShopView.UpdateRefreshInfo();
        }
        // Re-evaluates the red point from the last cached reply rather than asking the server
        // again.
        ShineForRareWear(_respinfo);
    }

}
