/// <summary>
/// Holds the string keys for the lucky feature. LUCKY_REQ, LUCKY_EXCHANGE_REQ and LUCKY_GET_ITEM
/// are LuckyCommand types matched by value. Most of the others are notification names that
/// LuckyMediator handles.
/// </summary>
public class LuckyNotes
{
    public const string UPDATE_PANEL = "lucky_update_panel";
    public const string SHOW_PANEL = "lucky_show_panel";
    public const string SHOW_REWARD_PANEL = "lucky_show_reward_panel";
    public const string SHOW_EXCHANGE_PANEL = "lucky_show_exchange_panel";
    public const string SHOW_BAG_PANEL = "lucky_show_bag_panel";
    public const string LUCKY_REQ = "lucky_req";
    public const string LUCKY_EXCHANGE_REQ = "lucky_exchage_req";
    public const string LUCKY_GET_ITEM = "lucky_get_item";
    public const string UPDATE_POINTS = "update_points";
    public const string POP_DIALOG = "pop_dialog";
    public const string UPDATE_BAG_PANEL = "update_bag_panel";
    /// <summary>
    /// Same string as the EventManager event that LuckyProxy dispatches and LuckyMediator listens
    /// for.
    /// </summary>
    public const string LUCKY_SUCCESS = "lucky_success";
}
