/// <summary>
/// 消息和通知定义文件 
/// </summary>
public class RechargeNotes
{
    // <summary>
    // 显示充值界面
    // </summary>
    public const string SHOW_PANEL = "recharge_show_panel";
    // <summary>
    // 更新界面
    // </summary>
    public const string UPDATE_PANEL = "recharge_update_panel";
    /// <summary>
    /// 显示免费充值对话框 
    /// </summary>
    public const string SHOW_FREE_RECHARGE_DIALOG = "free_recharge_dialog";

    /// <summary>
    /// Used both as a command notification type and as the code sent with the pay event.
    /// </summary>
    public const string RECHARGE_REQ = "recharge_req";
    public const string BUY_YUEKA_REQ = "buy_yueka_req";
}
