/*
 * Keeps the client's fashion collection in step with server responses. Info responses, which also
 * come in on the initial info message, refresh FashionManager's power, attributes and dressed ids.
 * They also merge owned fashions into four per-type pairs of lists: one list holds server state
 * and the other a config parser. The clothes pair is then pushed to the FashionPanel inside
 * RoleComPanel. A hidden-status response sets FashionManager.isShow, and FASHION_CHOOSE_ITEM
 * forwards the picked item to the panel. OnRemove detaches the same handlers that OnRegister adds.
 */
using System.Collections;
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class FashionMediator : Mediator
{
    #region Fields
    public static string NAME = "FashionMediator";
    /// <summary>
    /// Last valid info response, replaced by each new one.
    /// </summary>
    private FashionInfoResp cachedResp;
    /// <summary>
    /// The info and data lists of one type are appended in pairs, so the same index in both refers
    /// to the same fashion until they are sorted.
    /// </summary>
    List<FashionInfo> clothesInfo = new List<FashionInfo>();
    List<FashionDataParser> clothesData = new List<FashionDataParser>();
    List<FashionInfo> weaponInfo = new List<FashionInfo>();
    List<FashionDataParser> weaponData = new List<FashionDataParser>();
    List<FashionInfo> hatInfo = new List<FashionInfo>();
    List<FashionDataParser> hatData = new List<FashionDataParser>();
    List<FashionInfo> shoesInfo = new List<FashionInfo>();
    List<FashionDataParser> shoesData = new List<FashionDataParser>();

    #endregion

    #region Constructors
    public FashionMediator(System.Object DataManager)
        : base(NAME)
    {
    }
    #endregion

    #region Public Methods
    public override void OnRegister()
    {
		ProtocolManager.instance.AddProtocolListener((int)EnumPlayerMessageType.C_FASHION_INFO_RESP, OnGetFashionInfoResp);
		ProtocolManager.instance.AddProtocolListener((int)EnumPlayerMessageType.C_INITIAL_INFO, OnGetFashionInfoResp);
		ProtocolManager.instance.AddProtocolListener((int)EnumPlayerMessageType.C_FASHION_HIDDEN_RESP, OnShowOrHideFashion);
		EventManager.instance.AddEventListener(EventManager.instance, "FASHION_OPEN_PANEL", openFashionPanel);
    }
    public override void OnRemove() 
    {
		ProtocolManager.instance.RemoveProtocolListener((int)EnumPlayerMessageType.C_FASHION_INFO_RESP, OnGetFashionInfoResp);
		ProtocolManager.instance.RemoveProtocolListener((int)EnumPlayerMessageType.C_INITIAL_INFO, OnGetFashionInfoResp);
		ProtocolManager.instance.RemoveProtocolListener((int)EnumPlayerMessageType.C_FASHION_HIDDEN_RESP, OnShowOrHideFashion);
		EventManager.instance.RemoveEventListener(EventManager.instance, "FASHION_OPEN_PANEL", openFashionPanel);
    }

    /// <summary>
    /// args[1] carries the response. isShow becomes true only for hidden_status 1; any other value,
    /// 0 included, makes it false.
    /// </summary>
    void OnShowOrHideFashion(params object[] args)
    {
        var resp = args[1] as FashionHiddenResp;
        if (resp != null)
            ManagerTemplate<FashionManager>.instance.isShow = resp.hidden_status != 1 ? false : true;
    }
    void getDataByFashionInfo()
    {
        
    }

    /// <summary>
    /// Looked up on each access. It is null when RoleComPanel is not open or has no active
    /// FashionPanel child, since GetComponentInChildren skips inactive objects by default.
    /// </summary>
    private FashionPanel _UI
    {
        get
        {
			RoleComPanel rpanel = (RoleComPanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/BackPack/RoleComPanel");
			if (rpanel)
				return rpanel.GetComponentInChildren<FashionPanel>();
			else
				return null;
        }
    }

    /// <summary>
    /// args[1] must be a FashionInfoResp; anything else is logged as an error, yet the shoes sort
    /// and the panel refresh below still run on the lists as they are.
    /// </summary>
    void OnGetFashionInfoResp(params object[] args)
    {
        var resp = args[1] as FashionInfoResp;
        if (resp != null)
        {
            cachedResp = resp;
            ManagerTemplate<FashionManager>.instance.power = cachedResp.power;
            // Attributes and their names are rebuilt from scratch. Each name is the
            // PlayerProperty.IntPropertyUpdateType enum name for that attribute's index.
            ManagerTemplate<FashionManager>.instance.attrs.Clear();
            ManagerTemplate<FashionManager>.instance.totalPropertyNames.Clear();
            for (int i = 0; i < cachedResp.attrs.Length; i++)
            {
                ManagerTemplate<FashionManager>.instance.attrs.Add(cachedResp.attrs[i]);
                ManagerTemplate<FashionManager>.instance.totalPropertyNames.Add(((PlayerProperty.IntPropertyUpdateType)cachedResp.attrs[i].index).ToString());
            }
            for (int i = 0; i < resp.fashion_info.Length; i++)
            {
                // Only fashions with status 2 or a nonzero time_status enter the lists.
                if (resp.fashion_info[i].status == 2 || resp.fashion_info[i].time_status != 0)
                {
                    int id = resp.fashion_info[i].id;
                    var tfashiondata = ManagerTemplate<CrossServiceBattleManager>.instance.GetFashionDataById(id);
                    // The config type picks the list pair: 1 clothes, 2 weapon, 3 hat, 4 shoes.
                    switch (tfashiondata.type)
                    {
                        case 1:
                            var clothesIndex = clothesInfo.FindIndex(e => { return e.id == resp.fashion_info[i].id; });
                            // A new id appends both server state and a fresh parser; a known id
                            // only replaces the server state and keeps its existing parser.
                            if (clothesIndex == -1)
                            {
                                clothesInfo.Add(resp.fashion_info[i]);
                                clothesData.Add(new FashionDataParser(tfashiondata));
                            }
                            else
                            {
                                clothesInfo[clothesIndex] = resp.fashion_info[i];
                            }
                            // is_dress 1 records this id as dressed for the slot; a 0 leaves the
                            // recorded id unchanged.
                            if (resp.fashion_info[i].is_dress == 1)
                            {
                                ManagerTemplate<FashionManager>.instance.dressedClothesId = resp.fashion_info[i].id;
                            }
                            break;
                        case 2:
                            var weaponIndex = weaponInfo.FindIndex(e => { return e.id == resp.fashion_info[i].id; });
                            if (weaponIndex == -1)
                            {
                                weaponInfo.Add(resp.fashion_info[i]);
                                weaponData.Add(new FashionDataParser(tfashiondata));
                            }
                            else
                            {
                                weaponInfo[weaponIndex] = resp.fashion_info[i];
                            }
                            if (resp.fashion_info[i].is_dress == 1)
                            {
                                ManagerTemplate<FashionManager>.instance.dressedWeaponId = resp.fashion_info[i].id;
                            }
                            break;
                        case 3:
                            var hatIndex = hatInfo.FindIndex(e => { return e.id == resp.fashion_info[i].id; });
                            if (hatIndex == -1)
                            {
                                hatInfo.Add(resp.fashion_info[i]);
                                hatData.Add(new FashionDataParser(tfashiondata));
                            }
                            else
                            {
                                hatInfo[hatIndex] = resp.fashion_info[i];
                            }
                            if (resp.fashion_info[i].is_dress == 1)
                            {
                                ManagerTemplate<FashionManager>.instance.dressedHeadId = resp.fashion_info[i].id;
                            }
                            break;
                        case 4:
                            var shoesIndex = shoesInfo.FindIndex(e => { return e.id == resp.fashion_info[i].id; });
                            if (shoesIndex == -1)
                            {
                                shoesInfo.Add(resp.fashion_info[i]);
                                shoesData.Add(new FashionDataParser(tfashiondata));
                            }
                            else
                            {
                                shoesInfo[shoesIndex] = resp.fashion_info[i];
                            }
                            if (resp.fashion_info[i].is_dress == 1)
							{
							    ManagerTemplate<FashionManager>.instance.dressedShoesId = resp.fashion_info[i].id;
							}
                            break;
                        default:
                            DaltaVo.LogError("OnGetFashionInfoResp: fashionData type error", string.Empty);
                            break;
                    }
                }
            }
        }
        else
        {
            DaltaVo.LogError("OnGetFashionInfoResp: null error", string.Empty);
        }
        // Both shoes lists are sorted, each with its own comparator, by descending id.
        shoesInfo.Sort(SortById);
        shoesData.Sort(SortById2);
        openFashionPanel();
    }
    /// <summary>
    /// Descending by id: a.id 5 against b.id 3 returns -1, which puts 5 first.
    /// </summary>
    int SortById(FashionInfo a, FashionInfo b)
    {
        if (a.id > b.id)
        {
            return -1;
        }
        else if (a.id < b.id)
        {
            return 1;
        }
        return 0;
    }
    /// <summary>
    /// Same descending order as SortById, keyed on the parser's config id.
    /// </summary>
    int SortById2(FashionDataParser a, FashionDataParser b)
    {
        if (a.fashionData.id > b.fashionData.id)
        {
            return -1;
        }
        else if (a.fashionData.id < b.fashionData.id)
        {
            return 1;
        }
        return 0;
    }

    #endregion

    /// <summary>
    /// Only these two view notifications reach HandleNotification.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        var interests = new List<string>();
        interests.Add("FASHION_CHOOSE_TYPE");
        interests.Add("FASHION_CHOOSE_ITEM");
        return interests;
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "FASHION_CHOOSE_TYPE":
                chooseFashionType();
                break;            
            case "FASHION_CHOOSE_ITEM":
                chooseFashionItem(notification.Body);
                break;
        }
    }

    /// <summary>
    /// Takes params so it can also serve as the FASHION_OPEN_PANEL event handler; only the clothes
    /// lists go to the panel.
    /// </summary>
    void openFashionPanel(params object[] args)
    {
        if (null != _UI)
        {
            _UI.UpdateFashionList(clothesInfo, clothesData);
        }
    }

    void chooseFashionType()
    {

    }
    /// <summary>
    /// A body that is not FashionItemData reaches the panel as null.
    /// </summary>
    void chooseFashionItem(System.Object body)
    {
        FashionItemData itemData = body as FashionItemData;
        if (null != _UI)
        {
            _UI.ChoosedOneItem(itemData);
        }
    }

}
