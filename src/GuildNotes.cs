/*
 * Holds the notification names that the guild feature uses with PureMVC; each string equals its
 * constant's name. Request names such as GET_APPLYABLE_GUILD_LIST travel as the type of a
 * GuildCommand notification. Completion names such as GET_APPLYABLE_GUILD_LIST_COMP and
 * GET_APPLIED_GUILD_COMP are sent by GuildProxy once a server reply has arrived. Notes are told
 * apart only by these strings, so every value must stay unique within the class.
 */
using System.Xml.Serialization;
using ProtoBuf;
using System.Xml.Schema;

public class GuildNotes
{

	public const string GUILD_REF_HOST_PANEL = "GUILD_REF_HOST_PANEL";
    /// <summary>
    /// 显示帮会主面板
    /// </summary>
	public const string GUILD_SHOW_PANEL = "GUILD_SHOW_PANEL";
	/// <summary>
	/// CreatGuildView sends CREATE_GUILD with the trimmed guild name as its body.
	/// </summary>
	public const string CREATE_GUILD = "CREATE_GUILD";
	/// <summary>
	/// Paired with GET_APPLYABLE_GUILD_LIST_COMP, which GuildProxy sends with a GuildListResp that
	/// is either fresh or taken from its page cache.
	/// </summary>
	public const string GET_APPLYABLE_GUILD_LIST = "GET_APPLYABLE_GUILD_LIST";
	public const string GET_GUILD_LIST_COMP = "GET_GUILD_LIST_COMP";
	public const string GET_GUILD_INFO_COMP = "GET_GUILD_INFO_COMP";
	public const string EDIT_GUILD_NOTICE = "EDIT_GUILD_NOTICE";
	/// <summary>
	/// Carries the guild id as its body; ApplyEnterGuildItem sends it from its apply button.
	/// </summary>
	public const string APPLY_ENTER_GUILD = "APPLY_ENTER_GUILD";
	public const string EXIT_GUILD = "EXIT_GUILD";
	public const string GET_APPLIED_PLAYER_LIST = "GET_APPLIED_PLAYER_LIST";
	public const string GET_APPLIED_PLAYER_LIST_COMP = "GET_APPLIED_PLAYER_LIST_COMP";
	public const string APPLY_PASS = "APPLY_PASS";
	public const string APPLY_REJECT = "APPLY_REJECT";
	public const string APPOINT_PLAYER = "APPOINT_PLAYER";
	/// <summary>
	/// GuildProxy uses this as an EventManager event name rather than as a PureMVC note, and does
	/// the same with CONTRIBUTE_TO_GUILD_COMP.
	/// </summary>
	public const string GET_MEMBER_LIST_COMP = "GET_MEMBER_LIST_COMP";
	public const string GET_MEMBER_LIST = "GET_MEMBER_LIST";
	public const string GET_GUILD_UPGRADE_INFO = "GET_GUILD_UPGRADE_INFO";
	public const string GET_GUILD_UPGRADE_INFO_COMP = "GET_GUILD_UPGRADE_INFO_COMP";
	public const string UPGRADE_GUILD = "UPGRADE_GUILD";
	public const string CONTRIBUTE_TO_GUILD = "CONTRIBUTE_TO_GUILD";
	public const string CONTRIBUTE_TO_GUILD_COMP = "CONTRIBUTE_TO_GUILD_COMP";
	public const string SELECT_MEMBER = "SELECT_MEMBER";
	public const string GET_MEMBER_LIST_BANGHUI = "GET_MEMBER_LIST_BANGHUI";
	public const string SELECT_GUILD_BT = "SELECT_GUILD_BT";
	public const string GUILD_BANGHUI_GUANXI = "GUILD_BANGHUI_GUANXI";
	public const string GUILD_YAOQING_TONGMENG = "GUILD_YAOQING_TONGMENG";
	public const string GUILD_SHOW_JIEMENG_PANEL = "GUILD_SHOW_JIEMENG_PANEL";
	public const string GUILD_SHOW_AREA_PANEL = "GUILD_SHOW_AREA_PANEL";
	public const string GUILD_GET_INFO_BANGPAI = "GUILD_GET_INFO_BANGPAI";
	public const string GUID_SENT_GUANXI_lIST = "GUID_SENT_GUANXI_lIST";
	public const string GUILD_DONATE = "GUILD_DONATE";
	public const string CLOSE_MEMBER_INFO_VIEW = "CLOSE_MEMBER_INFO_VIEW";
    public const string UPDATE_GUILD_RANK_INFO_LIST = "UPDATE_GUILD_RANK_INFO_LIST";
    public const string JOIN_NEW_GUILD = "JOIN_NEW_GUILD";
    public const string UPDATE_DONATE_LOG = "UPDATE_DONATE_LOG";

    //占领
    public const string GET_MANOR_LIST_INFO = "GET_MANOR_LIST_INFO";
    public const string GET_GUILD_MANOR_INFO_COMP = "GET_GUILD_MANOR_INFO_COMP";
    public const string GET_GUILD_MANOR_STAGE_COMP = "GET_GUILD_MANOR_STAGE_COMP";
    public const string APPLY_AREA_FIGHT = "APPLY_AREA_FIGHT";
    public const string GOTO_GUILD_AREA = "GOTO_GUILD_AREA";
    public const string GET_GUILD_AREA_GIFT = "GET_GUILD_AREA_GIFT";
    public const string GET_GUILD_AREA_BOSS = "GET_GUILD_AREA_BOSS";
    public const string APPLY_GUILD_COMP = "APPLY_GUILD_COMP";
    public const string GET_GUILD_MEMBER_INFO = "GET_GUILD_MEMBER_INFO";
    public const string UPDATE_AREA_FIGHT_RANK_VIEW = "UPDATE_AREA_FIGHT_RANK_VIEW";
    public const string UPDATE_AREA_FIGHT_BLOOD_VIEW = "UPDATE_AREA_FIGHT_BLOOD_VIEW";
    public const string GET_GUILD_WAR_INFO_COMP = "GET_GUILD_WAR_INFO_COMP";
    public const string GET_APPLYABLE_GUILD_LIST_COMP = "GET_APPLYABLE_GUILD_LIST_COMP";
    /// <summary>
    /// GuildProxy sends this with a null body after the applied-guild id list in GuildManager has
    /// been replaced or extended.
    /// </summary>
    public const string GET_APPLIED_GUILD_COMP = "GET_APPLIED_GUILD_COMP";
    public const string REFRESH_APPLY_GUILD_VIEW = "REFRESH_APPLY_GUILD_VIEW";
    /// <summary>
    /// GuildProxy sends GET_GUILD_DONATE_LOG and GET_GUILD_EVENT_LOG with the received log response
    /// as the body.
    /// </summary>
    public const string GET_GUILD_DONATE_LOG = "GET_GUILD_DONATE_LOG";
    public const string GET_GUILD_EVENT_LOG = "GET_GUILD_EVENT_LOG";
    public const string REFRESH_GUILD_LOG_VIEW = "REFRESH_GUILD_LOG_VIEW";
    public const string ARRANGE_MEMBER_POSITION = "ARRANGE_MEMBER_POSITION";

    /// <summary>
    /// 退出公会
    /// </summary>
    public const string GUILD_QUIT = "GUILD_QUIT";
    /// <summary>
    /// 退出公会的Hint
    /// </summary>
    public const string GUILD_QUIT_HINT = "GUILD_QUIT_HINT";

    /// <summary>
    /// 新加的更新公会大厅小红点消息
    /// </summary>
    public const string GUILD_HALL_SHINE = "GUILD_HALL_SHINE";

    /// <summary>
    /// 更新公会成员
    /// </summary>
    public const string GUILD_MEMBER_SHINE = "GUILD_MEMBER_SHINE";


    public const string GUILD_PETITION_PLAYER = "GUILD_PETITION_PLAYER";
    public const string GUILD_PETITION_COMP = "GUILD_PETITION_COMP";
    public const string GUILD_AUTO_APPLY = "GUILD_AUTO_APPLY";

}
