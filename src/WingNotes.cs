/*
 * Holds the names used for the wing feature's PureMVC notifications, plus three integer copies of
 * WingData.WingUpCost members. Each string's value equals its constant's name. WingProxy and
 * WingMediator subscribe to manager events using literal strings that equal some of these values,
 * such as "WING_PROGRESS_UPDATE" and "WING_ACTIVE_WING_FAIL". The compiler does not tie those
 * literals to the constants, so changing a value here does not change them.
 */
using UnityEngine;
using NetProtocol;
using UPCOST = WingData.WingUpCost;

public class WingNotes
{
    public const string WING_SHOW_PANEL = "WING_SHOW_PANEL";

    public const string WING_SHOW_UG_PANEL = "WING_SHOW_UG_PANEL";

    public const string WING_ACTIVE_WING = "WING_ACTIVE_WING";

    public const string WING_ACTIVE_WING_FAIL = "WING_ACTIVE_WING_FAIL";

	public const string WING_ACTIVE_WING_SUCESS = "WING_ACTIVE_WING_SUCESS";
	
    public const string WING_DATA_UPDATE = "WING_DATA_UPDATE";

    public const string WING_UPGRADE = "WING_UPGRADE";

    public const string WING_UPGRADE_FAIL = "WING_UPGRADE_FAIL";

    public const string WING_PROGRESS_UPDATE = "WING_PROGRESS_UPDATE";

    public const string WING_UPDATE_WING_INFO = "WING_UPDATE_WING_INFO";

    public const string WING_UPDATE_WING_UPGREADEINOF = "WING_UPDATE_WING_UPGREADEINOF";

    public const string WING_COMPARE_WING_PROPERTY = "WING_COMPARE_WING_PROPERTY";

    public const string WING_REF_NEW_PANEL = "WING_REF_NEW_PANEL";

    public const string WING_UPDATE_NOVIP_WING_LIST = "WING_UPDATE_NOVIP_WING_LIST";

    public const string WING_UPDATE_VIP_WING_LIST = "WING_UPDATE_VIP_WING_LIST";

    public const string WING_CHOOSE_SHOW_WING = "WING_CHOOSE_SHOW_WING";

    public const string WING_CHOOSE_ACTIVE_WING = "WING_CHOOSE_ACTIVE_WING";

    public const string WING_CHOOSE_UPGRADE_WING = "WING_CHOOSE_UPGRADE_WING";

    public const string WING_REF_UPGRADE_PANEL = "WING_REF_UPGRADE_PANEL";

    public const string WING_LIST_UPDATED = "WING_LIST_UPDATED";

    public const string WING_NEW_PREVIEW_UPDATE = "WING_NEW_PREVIEW_UPDATE";

    public const string WING_NEW_ACTIVE_WING = "WING_NEW_ACTIVE_WING";

    public const string WING_QUERY_PROPERTY_RESP = "WING_QUERY_PROPERTY_RESP";
    
    public const string WING_NEW_REQ_UPGRADE = "WING_NEW_REQ_UPGRADE";

    public const string WING_NEW_REQ_ONCEUP = "WING_NEW_REQ_ONCEUP";

    public const string WING_NEW_REQ_WARE_WING = "WING_NEW_REQ_WARE_WING";

    /// <summary>
    /// Casting an enum member to int is a constant expression, which is what lets these be const
    /// and usable as switch case labels.
    /// </summary>
    public const int WING_UPCOST_ITEM = (int)UPCOST.ITEM;
    public const int WING_UPCOST_BINDGOLD = (int)UPCOST.BINDGOLD;
    public const int WING_UPCOST_GOLD = (int)UPCOST.GOLD;
}
