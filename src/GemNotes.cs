/// <summary>
/// Holds the string names shared by the gem code, each equal to its constant's own name.
/// GemMediator subscribes to most of them as notifications. GEM_EQUIP_UPDATE and GEM_STORAGE_UPDATE
/// serve instead as ItemManager event names for EventManager. GEM_EAT_GEM_UPDATE is the
/// notification type GemEatPage sends along with its eat request.
/// </summary>
public class GemNotes
{
    public const string GEM_SHOW_PANEL = "GEM_SHOW_PANEL";
    public const string GEM_RESET_PANEL = "GEM_RESET_PANEL";

    public const string GEM_EQUIP_UPDATE = "GEM_EQUIP_UPDATE";
    public const string GEM_EAT_GEM_UPDATE = "GEM_EAT_GEM_UPDATE";


    public const string GEM_CHOOSE_STORAGE_GEM = "GEM_CHOOSE_STORAGE_GEM";
    public const string GEM_PUT_EAT_GEM_BACK = "GEM_PUT_EAT_GEM_BACK";
    public const string GEM_RESET_EAT_GEM = "GEM_RESET_EAT_GEM";
    public const string GEM_REF_STORAGE = "GEM_REF_STORAGE";
    public const string GEM_TIPS_DISPOSE = "GEM_TIPS_DISPOSE";

    public const string GEM_REMATCH_EAT_GEM = "GEM_REMATCH_EAT_GEM";

    public const string GEM_CHOOSE_EQUIP_GEM = "GEM_CHOOSE_EQUIP_GEM";

    public const string GEM_SWITCH_EAT_MODE = "GEM_SWITCH_EAT_MODE";
    public const string GEM_SWITCH_NORMAL_MODE = "GEM_SWITCH_NORMAL_MODE";

    public const string GEM_REQ_EAT_GEM = "GEM_REQ_EAT_GEM";
    public const string GEM_REQ_AUTO_EAT_GEM = "GEM_REQ_AUTO_EAT_GEM";


    public const string GEM_LOCK_STATUS_CHANGE = "GEM_LOCK_STATUS_CHANGE";

    public const string GEM_CLEAR_GEM_INFO = "GEM_CLEAR_GEM_INFO";
    public const string GEM_STORAGE_UPDATE = "GEM_STORAGE_UPDATE";

    public const string GEM_REF_SOLD_PAGE = "GEM_REF_SOLD_PAGE";

    public const string GEM_CLOSE_SOLD_PAGE = "GEM_CLOSE_SOLD_PAGE";
    public const string GEM_PUT_SOLD_ITEM_BACK = "GEM_PUT_SOLD_ITEM_BACK";
    public const string GEM_SWITCH_SOLD_MODE = "GEM_SWITCH_SOLD_MODE";



   
}
