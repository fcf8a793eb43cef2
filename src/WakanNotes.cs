/// <summary>
/// Wakan notification names; WAKAN_ReQ_upgrade is used as a notification type that WakanCommand
/// switches on.
/// </summary>
public class WakanNotes {
	public const string WAKAN_SHOW_PANEL = "WAKAN_SHOW_PANEL"; 
	public const string WAKAN_UpgradeLV_Result = "WAKAN_UpgradeLV_Result";//仅是针对提升灵力时候，回调这里面的通知，实现局部刷新面板
	public const string WAKAN_ReQ_upgrade = "WAKAN_ReQ_upgrade";
}
