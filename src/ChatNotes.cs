/// <summary>
/// Notification names used by the chat mediator, proxy and command; each value equals its
/// constant's name. Messages for ChatCommand use ChatCommand.NAME as the notification name and
/// carry SEND_MSG_REQ, SENT_GM or SEND_SOUND_SPEECH as the type. The proxy sends GET_MSG,
/// UPDATE_SOUND_MSG_URL and GET_CHAT_HISTORY_COMP to the mediator.
/// </summary>
public class ChatNotes
{
    public const string SEND_MSG_REQ = "SEND_MSG_REQ";
    public const string GET_MSG = "GET_MSG";
    public const string SEND_MSG = "SEND_MSG";
    public const string SEND_MICRO_MSG = "SEND_MICRO_MSG";
    public const string SHOW_MSG_PANEL = "SHOW_MSG_PANEL"; // 显示聊天窗口
    public const string SHOW_CHANNEL_MSG = "SHOW_CHANNEL_MSG"; // 显示某个频道的聊天信息
    public const string DELETE_MSG = "DELETE_MSG"; // 删除聊天
    public const string SENT_GM = "SENT_GM";
    public const string CHAT_PRIVATE = "CHAT_PRIVATE";// 私聊
    public const string GET_SOUND_DATA = "GET_SOUND_DATA";
    public const string RECEIVE_SOUND_DATA = "RECEIVE_SOUND_DATA";
    public const string GET_CHAT_ITEM_COMP = "GET_CHAT_ITEM_COMP";
    public const string SEND_SPEAKER_MSG = "SEND_SPEAKER_MSG";
    public const string GET_SOUND_SPEECH = "GET_SOUND_SPEECH";

    public const string SEND_SOUND_SPEECH = "SEND_SOUND_SPEECH";
    public const string UPDATE_SOUND_MSG_URL = "UPDATE_SOUND_MSG_URL";
    public const string GET_CHAT_HISTORY_COMP = "GET_CHAT_HISTORY_COMP";

    public const string CHAT_SHOW_GOODS = "CHAT_SHOW_GOODS";// 展示装备
}
