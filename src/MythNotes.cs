/*
 * Notification names for the Myth mediator, plus two notification types, REFRESH_REQ and BUY_REQ,
 * that MythCommand switches on when they are sent under MythCommand.NAME.
 */
using UnityEngine;

public class MythNotes {
	public const string UPDATE_SHOP_LIST = "update_shop_list";
	public const string UPDATE_LUCKY_LIST = "update_lucky_list";
	public const string UPDATE_PANEL = "update_myth_panel";
	public const string SHOW_PANEL = "show_myth_panel";
	public const string SHOW_DIALOG_PANEL = "show_myth_dialog_panel";
	public const string SHOW_TIPS_PANEL = "show_myth_tips_panel";

	public const string REFRESH_REQ = "myth_refresh_req";
	public const string BUY_REQ = "myth_buy";

}
