/*
 * Notification names used by the gift module's mediator and command.
 */
using NetProtocol;

public class GiftNotes  {

	
	//展示第一次充值礼包UI
	public const string SHOW_FIRST_RECHARGE_PANEL = "gift_show_first_recharge_panel";

	
	public const string UPDATE_GIFT_LIST = "update_gift_list";

	public const string GET_GIFT_REQ = "get_gift_req";

}
