/*
 * String names for VIP notifications; GET_REWARD is used as a notification type, the others as
 * names.
 */
using PureMVC.Patterns;
public class VipNotes
{
    public const string SHOW_PANEL = "vip_show_panels";
    public const string GET_REWARD = "vip_get_award";
    public const string UPDATE_PANEL = "vip_update_panel";
    public const string SHOP_VIP_TIPS = "show_vip_tips";
}
