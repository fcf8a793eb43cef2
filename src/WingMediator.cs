/*
 * Connects the wing screens to WingManager data through PureMVC notifications and through the
 * project's event and protocol listeners. HandleNotification routes each note to a handler that
 * looks up its panel through UIManager, and the handler does nothing when that panel isn't open.
 * The wing last chosen is kept in tempWingData; the upgrade-panel refresh and the list, preview
 * and outlook event handlers all read it later. Red-point handlers scan WingDataList and push a 0
 * or 1 flag for the wing function to RedPointManager.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Config;
using PrireLin.Managers;
using NetProtocol;

public class WingMediator : Mediator
{
    /// <summary>
    /// `new` hides the inherited NAME; WingModule removes this mediator from the facade by this
    /// key.
    /// </summary>
    public static new string NAME = "WingMediator";
    /// <summary>
    /// The data argument is not stored; the mediator is registered only under NAME.
    /// </summary>
    public WingMediator(object data) : base(NAME)
    {
    }

    private WingScene _scene;
    /// <summary>
    /// These getters ask UIManager for the panel on every access instead of caching it. They return
    /// null whenever the panel isn't loaded or the cast fails, which is why each handler checks for
    /// null before touching a panel.
    /// </summary>
    private WingPanel _UI
    {
        get
        {
            return ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Wing/WingNewPanel") as WingPanel;
        }
    }

    private WingNewPanel _wnUI
    {
        get
        {
            return ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Wing/WingNewPanel") as WingNewPanel;
        }
    }

    private WingUpgradePanel _wupUI
    {
        get
        {
            return ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Wing/WingUpgradePanel") as WingUpgradePanel;
        }
    }

    /// <summary>
    /// Only names returned here are delivered to HandleNotification, so a note added to the switch
    /// must also be added to this list.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { 
            WingNotes.WING_SHOW_PANEL,
            WingNotes.WING_PROGRESS_UPDATE,
            WingNotes.WING_UPDATE_WING_INFO,
            WingNotes.WING_UPDATE_WING_UPGREADEINOF,
            WingNotes.WING_DATA_UPDATE,
            WingNotes.WING_UPGRADE_FAIL,
            WingNotes.WING_COMPARE_WING_PROPERTY,
            WingNotes.WING_REF_NEW_PANEL,
            WingNotes.WING_UPDATE_NOVIP_WING_LIST,
            WingNotes.WING_UPDATE_VIP_WING_LIST,
            WingNotes.WING_CHOOSE_SHOW_WING,
            WingNotes.WING_CHOOSE_ACTIVE_WING,
            WingNotes.WING_CHOOSE_UPGRADE_WING,
            WingNotes.WING_REF_UPGRADE_PANEL,
            WingNotes.WING_ACTIVE_WING_SUCESS
        };
    }

    /// <summary>
    /// Paired cases share one handler. The casts of notification.Body rely on senders passing a
    /// long for the compare note and a WingData for the three choose notes; any other body type
    /// throws InvalidCastException.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case WingNotes.WING_SHOW_PANEL: 
                OnShowPanel(); 
                break;
            case WingNotes.WING_PROGRESS_UPDATE:
            case WingNotes.WING_UPDATE_WING_UPGREADEINOF: 
                OnUpdateWingUpgradeInfo(); 
                break;
            case WingNotes.WING_UPDATE_WING_INFO:
            case WingNotes.WING_DATA_UPDATE: 
                OnUpdateWingInfo(); 
                break;
            case WingNotes.WING_COMPARE_WING_PROPERTY: 
                // Unboxing with (long) needs a boxed long exactly; a boxed int such as 5 rather
                // than 5L throws InvalidCastException.
                OnCompareWingProperty((long)notification.Body); 
                break;

            case WingNotes.WING_REF_NEW_PANEL:
                OnRefNewPanel();
                break;

            case WingNotes.WING_UPDATE_NOVIP_WING_LIST:
                OnUpdateNoVipWingList();
                break;
            case WingNotes.WING_UPDATE_VIP_WING_LIST:
                OnUpdateVipWingList();
                break;

            case WingNotes.WING_CHOOSE_SHOW_WING:
                OnChooseShowWing((WingData)notification.Body);
                break;

            case WingNotes.WING_CHOOSE_ACTIVE_WING:
                OnChooseActiveWing((WingData)notification.Body);
                break;
            case WingNotes.WING_CHOOSE_UPGRADE_WING:
                OnChooseUpgradeWing((WingData)notification.Body);
                break;
            case WingNotes.WING_REF_UPGRADE_PANEL:
                OnRefUpgradePanel();
                break;
				
			case WingNotes.WING_ACTIVE_WING_SUCESS:
				ActiveWareBt();
				break;
        }
    }

    /// <summary>
    /// Wing last chosen for display, activation or upgrade. It outlives panel closing and is
    /// reloaded from WingManager on list and preview updates.
    /// </summary>
    private WingData tempWingData=null;
    /// <summary>
    /// Rebuilds the whole new-wing panel. The list is sized to WingListLength, and the wear button
    /// and property block are hidden. Then either the remembered choice is re-sent as
    /// WING_CHOOSE_SHOW_WING, or the preview texture is hidden.
    /// </summary>
    void OnRefNewPanel() 
    {
        if(_wnUI != null)
        {
            _wnUI.winglist.Build(ManagerTemplate<WingManager>.instance.WingListLength);

            _wnUI.roleEquipView.UpdateEquipView(PlayerManager.PlayerVO);

            // The wear button and the property panel stay hidden until a wing is chosen and shown.
            _wnUI.btnWare.gameObject.SetActive(false);
            _wnUI.WingProperty.SetActive(false);
            if (ManagerTemplate<WingManager>.instance.LsChoosemyData != null)
            {
                // PureMVC delivers this synchronously to OnChooseShowWing. That call turns the
                // texture, property block and, where allowed, the wear button back on before the
                // rest of this method runs.
                SendNotification(WingNotes.WING_CHOOSE_SHOW_WING, ManagerTemplate<WingManager>.instance.LsChoosemyData);
            }
            else
            {
                _wnUI.texShowWing.gameObject.SetActive(false);                  
            }

            _wnUI.moneyinfo.UpdateMoneyInfo(PlayerManager.me);
            _wnUI.togNonVIP.value = true;

            _wnUI.txtPower.text = ManagerTemplate<WingManager>.instance.WingNewInfo.fight_num.total.ToString();

            // Rows whose key is "nothing" or whose value is "0-0" are skipped, so empty attributes
            // never show.
            foreach(WingAttribute wa in ManagerTemplate<WingManager>.instance.TotalWingProperty)
            {
                if(wa.key != "nothing" && wa.value != "0-0")
                {
                    _wnUI.totalProperty.AddProperty(wa.key, "[00ff00]"+ wa.value);
                }
            }
        }
    }

    void OnUpdateNoVipWingList() 
    {
        if(_wnUI != null)
        {
            _wnUI.winglist.Fill(ManagerTemplate<WingManager>.instance.GetNonVIPWingList());
        }
    }

    void OnUpdateVipWingList()
    {
        if(_wnUI != null)
        {
            _wnUI.winglist.Fill(ManagerTemplate<WingManager>.instance.GetVIPWingList());
        }
    }

    /// <summary>
    /// Shows one wing in the preview area. A null wing, or a wing with no Property, is ignored and
    /// leaves the previous display and tempWingData untouched.
    /// </summary>
    void OnChooseShowWing(WingData wingData)
    {
        if(_wnUI != null)
        {
            if(wingData == null)
            {
                return;
            }
            if(wingData.Property == null)
            {
                return;
            }
            this.tempWingData = wingData;
            this._wnUI.tempWingData = wingData;
            _wnUI.originWing.gameObject.SetActive(false);
            _wnUI.texShowWing.gameObject.SetActive(true);
            // The loader component is added on first use, so SetAsset always has a component to
            // call.
            if (_wnUI.texShowWing.GetComponent<TextureAssetLoader>() == null)
            {
                _wnUI.texShowWing.gameObject.AddComponent<TextureAssetLoader>();
            }
            _wnUI.texShowWing.GetComponent<TextureAssetLoader>().SetAsset(wingData.Cfg.panelResourceId);            
            // The wear button appears only for a wing that is activated and not already worn,
            // meaning CurWingID differs from its id.
            if(ManagerTemplate<WingManager>.instance.CurWingID != wingData.Cfg.id && wingData.Info.status == (int)WingConstConfig.WING_STATUS.ACTIVED)
            {
                _wnUI.btnWare.gameObject.SetActive(true);
            }else{
                _wnUI.btnWare.gameObject.SetActive(false);
            }
            _wnUI.WingProperty.gameObject.SetActive(true);

            List<WingAttribute> pp = ManagerTemplate<WingManager>.instance.FormatWingProperty(wingData.Property);
            // Old rows are hidden first. Then a power row and one row for each non-empty attribute
            // are added.
            _wnUI.singleProperty.HideAllProperty();
            _wnUI.singleProperty.AddProperty("[ffff00]"+ PrireLin.Managers.OTManager.instance.GetOT("SIMPLE_POWER"), "[ffff00]" + wingData.Property.total.ToString());
            // num starts at 1 to count the power row. For example, a power row plus three shown
            // attributes gives num = 4 and a background height of 30 + 4 × 30 = 150.
            int num = 1;
            foreach(WingAttribute wa in pp)
            {
                if(wa.key != "nothing" && wa.value != "0-0")
                {
                    _wnUI.singleProperty.AddProperty(wa.key, "[00ff00]"+ wa.value);
                    num++;
                }
            }
            _wnUI.spPropertyBG.height = 30 +  num * 30;

            _wnUI.txtShowName.text = "[05e9da]"+wingData.Cfg.name;

        }
    }

    /// <summary>
    /// Stores the wing before opening the upgrade panel so that OnRefUpgradePanel finds it.
    /// OnChooseUpgradeWing does the same and differs only in passing "2" instead of "1".
    /// </summary>
    void OnChooseActiveWing(WingData wingData)
    {
         this.tempWingData = wingData;
         ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Wing/WingUpgradePanel", false, "1", 0, null, 100);
    }

    void OnChooseUpgradeWing(WingData wingData)
    {
        this.tempWingData = wingData;
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Wing/WingUpgradePanel", false, "2", 0, null, 100);
    }

    /// <summary>
    /// The mode toggle picks the section to refresh: off shows the not-activated part, on shows the
    /// activated part.
    /// </summary>
    void OnRefUpgradePanel()
    {
        if(_wupUI != null && tempWingData != null)
        {
            _wupUI.txtWingName.text = tempWingData.Cfg.name;
            if (_wupUI.togMode.value == false)
            {
                _wupUI.RefUnActivePart(tempWingData);
            }
            else
            {
                _wupUI.RefActivePart(tempWingData);
            }
        }
    }

    /// <summary>
    /// Compares the extra attributes of the worn wing's config with those of the config for wingid,
    /// writing the result into the panel's property list. Both configs are used without a null
    /// check.
    /// </summary>
    void OnCompareWingProperty(long wingid) 
	{
		if(_UI != null)
        {
            Wingcfg cfg = ManagerTemplate<WingManager>.instance.GetWingcfg(wingid);
            Wingcfg curCfg = ManagerTemplate<WingManager>.instance.CurWingcfg;
            ManagerTemplate<WingManager>.instance.SetComparePropertyField(_UI.propertyUnitList, curCfg.extraAttrs,cfg.extraAttrs);
        }
   
    }

    /// <summary>
    /// Reads the cached WingGetResp from WingManager; nothing is drawn until that reply has
    /// arrived.
    /// </summary>
    void OnUpdateWingUpgradeInfo() 
    {
        if(_UI != null)
        {
            NetProtocol.WingGetResp info = ManagerTemplate<WingManager>.instance.wingdata;
            if(info != null)
            {
                _UI.wingUpgradePage.UpdateUpgradeInfo(info);
            }
        }
    }

    void OnUpdateWingInfo()
    {
        if(_UI != null)
        {
            NetProtocol.WingGetResp info = ManagerTemplate<WingManager>.instance.wingdata;
            if(info != null)
            {
				Config.Wingcfg cfg = ManagerTemplate<WingManager>.instance.GetWingcfg(info.cfg_id); 
				// The config's fights value is passed to the panel as the total.
				int total = cfg.fights;
                _UI.UpdateWingInfo(cfg, info,total);
            }
        }
    }

    /// <summary>
    /// Toggles the new-wing panel: the same note opens it when hidden and closes it when shown.
    /// </summary>
    void OnShowPanel() 
    {
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Wing/WingNewPanel"))
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Wing/WingNewPanel", true, "1", (int)UiBGType.BGParamType.UPWhite, null, 100);
        }
        else
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Wing/WingNewPanel");
        }
    }

    /// <summary>
    /// Each subscription here is undone in OnRemove with identical arguments; a handler added to
    /// only one side stays attached after removal.
    /// </summary>
    public override void OnRegister()
    {
        EventManager.instance.AddEventListener(ManagerTemplate<WingManager>.instance, "WING_ACTIVE_WING_FAIL", _OnActiveFail);
        EventManager.instance.AddEventListener(ManagerTemplate<ItemManager>.instance, "COMMON_STORAGE_UPDATE", _OnStorageUpdate);
        EventManager.instance.AddEventListener(ManagerTemplate<WingManager>.instance, "WING_LIST_UPDATED", _OnWingListUpdated);
        EventManager.instance.AddEventListener(ManagerTemplate<WingManager>.instance, "WING_NEW_PREVIEW_UPDATE", _OnPreviewUpdate);
        EventManager.instance.AddEventListener(ManagerTemplate<PlayerManager>.instance, "UPDATE_PLAYER_INFO", _OnPlayerInfoUpdate);
        EventManager.instance.AddEventListener(ManagerTemplate<MapSceneManager>.instance, "ROLE_OUTLOOK_UPDATE", _OnOutLookUpdate);
        ProtocolManager.instance.AddProtocolListener(13018, RedWingFirst);
        ProtocolManager.instance.AddProtocolListener(15140, WingHintRs);

    }
    public override void OnRemove()
    {
        EventManager.instance.RemoveEventListener(ManagerTemplate<WingManager>.instance, "WING_ACTIVE_WING_FAIL", _OnActiveFail);
        EventManager.instance.RemoveEventListener(ManagerTemplate<ItemManager>.instance, "COMMON_STORAGE_UPDATE", _OnStorageUpdate);
        EventManager.instance.RemoveEventListener(ManagerTemplate<WingManager>.instance, "WING_LIST_UPDATED", _OnWingListUpdated);
        EventManager.instance.RemoveEventListener(ManagerTemplate<WingManager>.instance, "WING_NEW_PREVIEW_UPDATE", _OnPreviewUpdate);
        EventManager.instance.RemoveEventListener(ManagerTemplate<PlayerManager>.instance, "UPDATE_PLAYER_INFO", _OnPlayerInfoUpdate);
        EventManager.instance.RemoveEventListener(ManagerTemplate<MapSceneManager>.instance, "ROLE_OUTLOOK_UPDATE", _OnOutLookUpdate);
        ProtocolManager.instance.RemoveProtocolListener(13018, RedWingFirst);
        ProtocolManager.instance.RemoveProtocolListener(15140, WingHintRs);
    }

    /// <summary>
    /// After the worn wing changes, the wear button is hidden if the remembered activated wing is
    /// now worn. The list for the current tab is then refilled.
    /// </summary>
    void _OnOutLookUpdate(params object[] args)
    {
        if(_wnUI != null && tempWingData != null)
        {
            if (tempWingData.Info.status == (int)WingConstConfig.WING_STATUS.ACTIVED)
            {
                _wnUI.btnWare.gameObject.SetActive(!(ManagerTemplate<WingManager>.instance.CurWingID == tempWingData.Cfg.id));
            }

            if(_wnUI.togNonVIP.value)
            {
                _wnUI.winglist.Fill(ManagerTemplate<WingManager>.instance.GetNonVIPWingList());
            }
            else
            {
                _wnUI.winglist.Fill(ManagerTemplate<WingManager>.instance.GetVIPWingList());
            }
        }
    }

    void _OnPlayerInfoUpdate(params object[] args)
    {
        if(_wnUI != null)
        {
            _wnUI.moneyinfo.UpdateMoneyInfo(PlayerManager.me);
        }
    }
    /// <summary>
    /// Makes RedWingFirst compute the red point only the first time that protocol message arrives.
    /// </summary>
    bool isFirst = true;
    ///红点逻辑


    void WingHintRs (params object[] args)
    {
        // args[0] is a result code, and only 0 goes on to read the goods list from args[1]. Any
        // other code, or a reply of another type, changes nothing.
        int ret = (int)args[0];

        if (ret == 0)
        {
            GoodsPlayerGoodsUpdateResp info = args[1] as GoodsPlayerGoodsUpdateResp;
            if (info != null)
            {
                RedWing(info.goods_list);
            }
        }
                            
    }
   
    /// <summary>
    /// The arguments are ignored; the check uses only WingDataList.
    /// </summary>
    void RedWingFirst (params object[] args)
    {

        if (isFirst)
        {
            RedWing();
            isFirst = false;
        }
        
    }

    void RedWing(GoodsInfoList[] goods_list)
    {
        FillRide(ManagerTemplate<WingManager>.instance.WingDataList, goods_list);
    }

    void RedWing()
    {
        FillRide(ManagerTemplate<WingManager>.instance.WingDataList);
    }

    /// <summary>
    /// Looks only at activated wings below 10 stars. The first one whose upcost is 6 sets the flag
    /// to 1 and returns; if none matches, 0 is sent after the loop. A null list sends nothing, so
    /// the previous flag stays.
    /// </summary>
    void FillRide(List<WingData> datalist)
    {
        if (datalist == null)
        {
            return;
        }
        int num = 0;

        for (int i = 0; i < datalist.Count; i++)
        {

            if (datalist[i] != null && datalist[i].Info.status == (int)WingConstConfig.WING_STATUS.ACTIVED && datalist[i].Info.cur_star < 10)
            {
                if (datalist[i].upcost == 6)
                {
                    num = 1;
                    var data = new RedPointEventData(RedPointEventData.FuncType.FET_WING, num);
                    ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)data._FunctionType, data.nData, true);
                    return;
                }

            }
        }

        var data1 = new RedPointEventData(RedPointEventData.FuncType.FET_WING, num);
        ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)data1._FunctionType, data1.nData, true);
    }

    /// <summary>
    /// Each activated wing below 10 stars is checked in order: 6 sends 1, -1 sends 0, and -2
    /// returns with no update, each ending the scan. For example, with wings returning 3, -1 and 6,
    /// the first continues, the second sends 0, and the third is never checked. If no wing matches,
    /// nothing is sent.
    /// </summary>
    void FillRide(List<WingData> datalist, GoodsInfoList[] goods_list)
    {
        if (datalist == null)
        {
            return;
        }
        int num = 0;

        for (int i = 0; i < datalist.Count; i++)
        {

            if (datalist[i] != null && datalist[i].Info.status == (int)WingConstConfig.WING_STATUS.ACTIVED && datalist[i].Info.cur_star < 10)
            {
                if (datalist[i].upcostRed(goods_list) == 6)
                {
                    num = 1;
                    var data = new RedPointEventData(RedPointEventData.FuncType.FET_WING, num);
                    ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)data._FunctionType, data.nData, true);
                    return;
                }
                else if(datalist[i].upcostRed(goods_list) == -1)
                {
                    num = 0;
                    var data = new RedPointEventData(RedPointEventData.FuncType.FET_WING, num);
                    ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)data._FunctionType, data.nData, true);
                    return;
                }
                else if (datalist[i].upcostRed(goods_list) == -2)
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Reloads tempWingData by cfg_id so it points at fresh data, then sets the mode toggle from
    /// its status.
    /// </summary>
    void _OnWingListUpdated(params object[] args)
    {
        if ((_wupUI != null && tempWingData != null) )
        {
             // GetWingData's result is used without a null check.
             tempWingData = ManagerTemplate<WingManager>.instance.GetWingData(tempWingData.Info.cfg_id);
             if (tempWingData.Info.status == (int)WingConstConfig.WING_STATUS.ACTIVED)
             {
                _wupUI.togMode.value = true;
             }else{
                _wupUI.togMode.value = false ;
                }
        }

        // While the upgrade panel is open and the VIP jump panel isn't, the new-wing panel is left
        // alone and the upgrade-panel refresh below is skipped too.
        if (ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Wing/WingUpgradePanel") && !ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Common4/Panel/JumpVIPPanel"))
        {
            return;
        }

        if(_wnUI != null)
        {
            if(_wnUI.togNonVIP.value)
            {
                OnUpdateNoVipWingList();
            }
            else
            {
                OnUpdateVipWingList();
            }

            _wnUI.txtPower.text = ManagerTemplate<WingManager>.instance.WingNewInfo.fight_num.total.ToString();

            foreach(WingAttribute wa in ManagerTemplate<WingManager>.instance.TotalWingProperty)
            {
                if(wa.key != "nothing" && wa.value != "0-0")
                {
                    _wnUI.totalProperty.AddProperty(wa.key, "[00ff00]"+ wa.value);
                }
            }
        }

        if ((_wupUI != null && tempWingData != null))
        {
            _wupUI.txtWingName.text = tempWingData.Cfg.name;
            if (tempWingData.Info.status == (int)WingConstConfig.WING_STATUS.ACTIVED)
            {
                _wupUI.togMode.value = true;
            }else{
                _wupUI.togMode.value = false ;
            }

            if (_wupUI.togMode.value == false)
            {
                _wupUI.RefUnActivePart(tempWingData);
            }
            else
            {
                _wupUI.RefActivePart(tempWingData);
            }
        }
    }

    /// <summary>
    /// Reloads the remembered wing and refreshes the upgrade panel under the current toggle,
    /// without changing the toggle.
    /// </summary>
    void _OnPreviewUpdate(params object[] args)
    {
        if((_wupUI != null && _wupUI != null && tempWingData != null))
        {
            tempWingData = ManagerTemplate<WingManager>.instance.GetWingData(tempWingData.Info.cfg_id);
            _wupUI.txtWingName.text = tempWingData.Cfg.name;
            if (_wupUI.togMode.value == false)
            {
                _wupUI.RefUnActivePart(tempWingData);
            }
            else
            {
                _wupUI.RefActivePart(tempWingData);
            }
        }
    }

    /// <summary>
    /// Shows the WING_ACTIVE_HINT_1 tip, but only while the panel returned by _UI is open.
    /// </summary>
    void _OnActiveFail(params object[] args)
    {
     
        if(_UI != null)
        {
            string errorStr = PrireLin.Managers.OTManager.instance.GetOT("WING_ACTIVE_HINT_1");
            TipsManager.ShowOTTip("WING_ACTIVE_HINT_1");
        }
    }

    /// <summary>
    /// A storage change can alter which materials are available, so the required-material view for
    /// the worn wing's config is redrawn.
    /// </summary>
    void _OnStorageUpdate(params object[] args)
    {
        if(_UI != null)
        {
            _UI.wingUpgradePage.UpdateRequireMeterial(ManagerTemplate<WingManager>.instance.CurWingcfg);
        }
    }
	
	/// <summary>
	/// Runs on WING_ACTIVE_WING_SUCESS and shows the wear button without checking which wing is
	/// worn.
	/// </summary>
	void ActiveWareBt()
	{
		if(_wnUI != null)
		{
			_wnUI.btnWare.gameObject.SetActive(true);
		}
	}
}
