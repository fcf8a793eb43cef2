/*
 * String keys for daily-activity notifications, each equal to its constant name.
 * DailyActivityCommand matches TAKE_ITEM and TAKE_ONLINE_ITEM against a notification's Type.
 */
using UnityEngine;

public class DailyActivityNotes
{
	public const string CLOSE_PANEL = "CLOSE_PANEL";
	public const string TAKE_ITEM = "TAKE_ITEM";
	public const string TAKE_ITEM_SUCCESS = "TAKE_ITEM_SUCCESS";
	public const string DAILYLOGIN_SHOW_PANEL = "DAILYLOGIN_SHOW_PANEL";
	public const string DAILYLOGIN_REFRESH_PANEL = "DAILYLOGIN_REFRESH_PANEL";
	public const string DAILYLOGIN_GET_SERVER_GIFT_DATA = "DAILYLOGIN_GET_SERVER_GIFT_DATA";
	public const string DAILYLOGIN_RETURN_SERVER_GIFT_DATA = "DAILYLOGIN_RETURN_SERVER_GIFT_DATA";
    public const string TAKE_ONLINE_ITEM = "TAKE_ONLINE_ITEM";
}
