/// <summary>
/// Notification names. The reply and remove constants keep the "INSTNAT" spelling, and any sender
/// must match it exactly.
/// </summary>
public class InstantMessageNotes
{
	/// <summary>
	/// 获得即时消息
	/// </summary>
    public const string INSTANTMESSAGE_GET_INMESSAGE = "INSTANTMESSAGE_GET_INMESSAGE";
	/// <summary>
	/// 显示站内信
	/// </summary>
    public const string INSTANTMESSAGE_SHOW_PANEL = "INSTANTMESSAGE_SHOW_PANEL";
	/// <summary>
	/// 刷新站内信
	/// </summary>
	public const string INSTANTMESSAGE_REF_PANEL = "INSTANTMESSAGE_REF_PANEL";
	/// <summary>
	/// 回复消息
	/// </summary>
	public const string INSTNATMESSAGE_REPLY_MSG = "INSTNATMESSAGE_REPLY_MSG";
    /// <summary>
    /// 移除消息
    /// </summary>
    public const string INSTNATMESSAGE_REMOVE_MSG = "INSTNATMESSAGE_REMOVE_MSG";

    /// <summary>
    /// Field name and string value differ; receivers match on "FRIENT_RECOMMEND".
    /// </summary>
    public const string FRIEND_RECOMMEND_SHOW_PANEL = "FRIENT_RECOMMEND";
}
