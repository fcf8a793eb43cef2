/*
 * Holds the string names of activity notifications and events. ActivityProxy sends some of them as
 * PureMVC notifications and dispatches one through EventManager as an event name.
 */
using PureMVC.Interfaces;

/// <summary>
/// Only constants; senders and listeners must use the same constant for a message to reach its
/// handler.
/// </summary>
public class ActivityNotes
{
    //*********************** 通知*********************************/
    public const string ACTIVITY_REF_PANEL = "ACTIVITY_REF_PANEL";
    public const string ACTIVITY_JUMP_LIMITED_SALES = "ACTIVITY_JUMP_LIMITED_SALES";

    public const string ACTIVITY_REQ_RANK_DATA = "ACTIVITY_REQ_RANK_DATA";

    public const string ACTIVITY_UPDATE_RANK_VIEW = "ACTIVITY_UPDATE_RANK_VIEW";

    public const string ACTIVITY_GET_ONLINE_REWARD = "ACTIVITY_GET_ONLINE_REWARD";
    public const string ACTIVITY_GET_WIFI_REWARD = "ACTIVITY_GET_WIFI_REWARD";
    public const string ACTIVITY_GET_ONLINE_REWARD_SUCCESS = "ACTIVITY_GET_ONLINE_REWARD_SUCCESS";
    public const string ACTIVITY_ONLINE_REWARD_UPDATE = "ACTIVITY_ONLINE_REWARD_UPDATE";
    public const string ACTIVITY_WIFI_REWARD_UPDATE = "ACTIVITY_WIFI_REWARD_UPDATE";
    public const string GET_ACTIVITY_WIFI_REWARD_SUC = "GET_ACTIVITY_WIFI_REWARD_SUC";
    public const string ACTIVITY_SEVEN_DAYS_SERVER_INFO_UPDATE = "ACTIVITY_SEVEN_DAYS_SERVER_INFO_UPDATE";

    public const string ACTIVITY_UPDATE_NEW_ACTIVITY_PANEL = "ACTIVITY_UPDATE_NEW_ACTIVITY_PANEL";
    /// <summary>
    /// Its value differs from the constant's name, so code matching on the string must use the
    /// constant and not a copy of its name.
    /// </summary>
    public const string ACTIVITY_REQ_REWARD = "NEW_ACTIVITY_REQ_REWARD";

    public const string GROW_GIFT_GET_REWARD = "GROW_GIFT_GET_REWARD";

    public const string GET_ACCUMULATION_REWARD = "GET_ACCUMULATION_REWARD";
    public const string NEW_GET_ACCUMULATION_REWARD = "NEW_GET_ACCUMULATION_REWARD";
}
