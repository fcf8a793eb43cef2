/*
 * Stores received chat messages per channel and talks to the server for ChatMediator. Protocol
 * listeners added in OnRegister take in live messages, history batches and voice data. Each stored
 * message is wrapped once in ChatData, filed under both the CASE list and its own channel's list,
 * and usually announced as GET_MSG. GetChatListByType reads those lists and requests a channel's
 * history the first time that channel is asked for. A locally shown voice message is remembered so
 * the player's next own message from the server updates it rather than being added again.
 */
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Patterns;
using UnityEngine;

public class ChatProxy : Proxy
{
    public static new string NAME = "ChatProxy";
    /// <summary>
    /// Set by SendFakeSoundSpeech and cleared by the next own message in OnChatRecived; only one is
    /// kept, so a second call replaces the first.
    /// </summary>
    ChatData LastFakeSoundChatData;
    public ChatProxy()
        : base(NAME)
    {
    }

    public override void OnRegister()
    {
        ProtocolManager.instance.AddProtocolListener((int)CHATRECEIVE_TAG.CHAT_RECEIVE_TAG_RESP, OnChatRecived);
        ProtocolManager.instance.AddProtocolListener((int)CHATRECEIVE_TAG.CHAT_HISTORY_RESP, OnChatHistoryReceived);
        ProtocolManager.instance.AddProtocolListener((int)CHATRECEIVE_TAG.CHAT_RECEIVE_TAG_SOUND, OnChatSoundReceived);
        EventManager.instance.AddEventListener(EventManager.instance, "CHAT_TIPS", OnChatTips);

        // Requests history for channel 0 after the listeners exist, so OnChatHistoryReceived
        // catches the reply.
        GetChatListByType(0);
    }

    public override void OnRemove()
    {
        ProtocolManager.instance.RemoveProtocolListener((int)CHATRECEIVE_TAG.CHAT_RECEIVE_TAG_RESP, OnChatRecived);
        ProtocolManager.instance.RemoveProtocolListener((int)CHATRECEIVE_TAG.CHAT_HISTORY_RESP, OnChatHistoryReceived);
        ProtocolManager.instance.RemoveProtocolListener((int)CHATRECEIVE_TAG.CHAT_RECEIVE_TAG_SOUND, OnChatSoundReceived);
        EventManager.instance.RemoveEventListener(EventManager.instance, "CHAT_TIPS", OnChatTips);
    }

    private void OnChatTips(params object[] args)
    {
        // Event arguments carry the response at index 0, while the protocol handlers read index 1.
        ChatResp chatResp = args[0] as ChatResp;
        if (!ManagerTemplate<SocialManager>.instance.isInBlack(chatResp.resp_chat_info.talk_player_id))
        {
            AddMsg(chatResp.resp_chat_info);
        }

    }

    public void SendFakeSoundSpeech(ChatResp chatResp)
    {
        // Stored and announced like any other message; the returned ChatData is kept so
        // OnChatRecived can match the server's echo to it.
        LastFakeSoundChatData = AddMsg(chatResp.resp_chat_info);
    }
    /// <summary>
    /// 是否是喇叭所有者
    /// </summary>
    /// <param name="chatType">聊天类型</param>
    /// <param name="playerId">玩家ID</param>
    private bool isChatHornOwner(int chatType, long playerId)
    {
        // True only for a PRIVATE horn sent by the player; OnChatRecived passes horn_type here, so
        // such speaker messages send no ADD_BBMSG.
        if (chatType == (int)ChatType.PRIVATE && PlayerManager.me.id == playerId)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 聊天信息接收
    /// </summary>
    private void OnChatRecived(params object[] args)
    {
        ChatResp chatResp = args[1] as ChatResp;
        Debug.LogError("OnChatRecived !!!!  "+ chatResp.resp_chat_info.content);
        RespChatInfo respChatInfo = chatResp.resp_chat_info;
        if (respChatInfo.chat_type == (int)ChatType.SPEAKER)
        {
            if (!ManagerTemplate<SocialManager>.instance.isInBlack(respChatInfo.talk_player_id) && !isChatHornOwner(respChatInfo.horn_type, respChatInfo.talk_player_id))
            {
                SendNotification("ADD_BBMSG", respChatInfo);
            }
            // Speaker messages are then filed under their horn channel, or under ALL when
            // horn_type is 0; horn_type 3, for example, stores the message in channel 3.
            if (respChatInfo.horn_type > 0)
            {
                respChatInfo.chat_type = respChatInfo.horn_type;
            }
            else
            {
                respChatInfo.chat_type = (byte)ChatType.ALL;
            }
        }

        // While a voice message is pending, any own message counts as its echo and is not added
        // again. With auto-translate off, the pending record takes the server info and the
        // mediator updates the shown item by ChatID.
        if (respChatInfo.talk_player_id == PlayerManager.me.id && LastFakeSoundChatData != null)
        {
            if (!SettingManager.instance.soundData.IsAutoTranslate)
            {
                LastFakeSoundChatData.ChatInfo = respChatInfo;
                // Built directly instead of through CreateChatData, so it reuses the pending ID
                // rather than taking a new one.
                ChatData chat = new ChatData();
                chat.ChatInfo = respChatInfo;
                chat.ChatID = LastFakeSoundChatData.ChatID;
                SendNotification(ChatNotes.UPDATE_SOUND_MSG_URL, chat);
            }
            LastFakeSoundChatData = null;
        }
        else
        {
            if (!ManagerTemplate<SocialManager>.instance.isInBlack(respChatInfo.talk_player_id))
            {
                AddMsg(chatResp.resp_chat_info);
            }
        }



    }

    private void OnChatHistoryReceived(params object[] args)
    {
        ChatRequestHistoryResp chatResp = args[1] as ChatRequestHistoryResp;

        // Speaker entries are filed under ALL and blacklisted senders are skipped. Entries are
        // stored without GET_MSG; one GET_CHAT_HISTORY_COMP follows for the whole batch.
        foreach (RespChatInfo info in chatResp.info_list)
        {
            //把喇叭替换为综合频道
            if (info.chat_type == (int)ChatType.SPEAKER)
            {
                info.chat_type = (int)ChatType.ALL;
            }
            if (!ManagerTemplate<SocialManager>.instance.isInBlack(info.talk_player_id))
            {
                AddMsg(info, false);
            }
        }

        SendNotification(ChatNotes.GET_CHAT_HISTORY_COMP);
    }

    private ChatData AddMsg(RespChatInfo chatInfo, bool needEvent = true)
    {
        // The same ChatData instance goes into both lists, so a later change to its ChatInfo shows
        // in each.
        ChatData data = ChatData.CreateChatData(chatInfo);
        AddMsgData((int)ChatType.CASE, data);
        AddMsgData(chatInfo.chat_type, data);
        if (needEvent)
        {
            SendNotification(ChatNotes.GET_MSG, data);
        }
        return data;

    }

    private void AddMsgData(byte chatType, ChatData data)
    {

        // Lists are created on first use and are never trimmed here; only GetChatListByType trims
        // what it returns.
        if (ChatHistoryData.ContainsKey(chatType))
        {
            List<ChatData> list = ChatHistoryData[chatType];
            AddMsgToList(list, data);
        }
        else
        {
            List<ChatData> list = new List<ChatData>();
            list.Add(data);
            ChatHistoryData.Add(chatType, list);
        }
    }

    private void AddMsgToList(List<ChatData> list, ChatData data)
    {
        list.Add(data);
    }

    private void OnChatSoundReceived(params object[] args)
    {
        ChatRequestSoundResp chatResp = args[1] as ChatRequestSoundResp;
        // Passes the voice reply on as a RECEIVE_SOUND_DATA event whose only argument is the
        // response; nothing is stored.
        EventManager.instance.DispatchEvent(EventManager.instance, ChatNotes.RECEIVE_SOUND_DATA, new object[] { chatResp });
    }

    public void SentGM(string name)
    {
        GmCmdReq cmdReq = new GmCmdReq();
        cmdReq.content = name;
        ProtocolManager.instance.SendMessage((int)CHATRECEIVE_TAG.GM_CMD_REQ, cmdReq);
    }

    /// <summary>
    /// 获取指定频道消息
    /// </summary>
    /// <param name="chatType">频道</param>
    /// <returns>聊天消息</returns>
    public List<ChatData> GetChatListByType(int chatType)
    {
        List<ChatData> res = null;
        // res stays null when nothing has been stored for the channel yet.
        if (ChatHistoryData.ContainsKey(chatType))
            res = ChatHistoryData[chatType];
        // A channel's history is requested once, keyed by the chatType as passed in. That first
        // call returns the full list; later calls return only the last 50, so 120 messages give
        // items 70 to 119.
        if (!ReqHistoryDict.ContainsKey(chatType))
        {
            // Channel 6 sends no request and is not recorded, so each call returns its list
            // untrimmed.
            if ((byte)chatType == 6)
                return res;

            ChatRequestHistoryReq chatResp = new ChatRequestHistoryReq();
            chatResp.type = (byte)chatType;
            // Channels up to CASE are requested as ALL with para 0. UNION, TEAM and PRIVATE send
            // the guild ID, team ID and player ID.
            if (chatResp.type <= (int)ChatType.CASE)
                chatResp.type = (byte)ChatType.ALL;
            if (chatResp.type == (int)ChatType.UNION)
                chatResp.para = PlayerManager.me.guild_id;

            if (chatResp.type == (int)ChatType.TEAM)
                chatResp.para = PlayerManager.me.team_id;

            if (chatResp.type == (int)ChatType.PRIVATE)
                chatResp.para = PlayerManager.me.id;

            if (chatResp.type == (int)ChatType.ALL)
                chatResp.para = 0;
            // Recorded before sending, so a repeat call before the reply arrives sends no second
            // request.
            ReqHistoryDict.Add(chatType, chatType);//历史记录申请添加

            ProtocolManager.instance.SendMessage((int)CHATRECEIVE_TAG.CHAT_HISTORY_REQ, chatResp);
        }
        else
        {
            if (res != null && res.Count > 50)
                res = res.GetRange(res.Count - 50, 50);
        }

        return res;
    }

    public void SendMsg(SendChatMSG msgObj)
    {
        ChatReq chatResp = new ChatReq();
        chatResp.chat_type = msgObj.type;
        chatResp.vip = PlayerManager.me.vip;
        chatResp.time = ManagerTemplate<TimeManager>.instance.CurServerTime();
        chatResp.content = msgObj.msg;
        chatResp.content = SpecialManager.instance.getPeopleWord(chatResp.content);
        chatResp.chat_param = msgObj.param;
        // Sends an empty array, not null, when no item is attached.
        chatResp.item_infos = (msgObj.items != null && msgObj.items.Count > 0) ? msgObj.items.ToArray() : new long[0];
        chatResp.content_type = msgObj.contentType;
        chatResp.horn_type = msgObj.hornChannelType;
        chatResp.charge_card_type = (short)ManagerTemplate<NewActivityManager>.instance.GetNianOrYueCardType();
        Debug.LogError(chatResp.content + "     SendMsg :    " + msgObj.msg);
        // 文本聊天
        if (chatResp.content_type == (byte)ContentType.TEXT)
        {
            chatResp.sound_url = string.Empty;
            chatResp.sound_length = 0;
            ProtocolManager.instance.SendMessage((int)CHATRECEIVE_TAG.CHAT_RECEIVE_TAG_REQ, chatResp);
        }
        // 语音聊天
        else
        {
            chatResp.sound_url = msgObj.soundUrl;
            chatResp.sound_length = msgObj.soundTime;
            ProtocolManager.instance.SendMessage((int)CHATRECEIVE_TAG.CHAT_RECEIVE_TAG_REQ, chatResp);
        }
    }

    /// <summary>
    /// 获取语音聊天内容
    /// </summary>
    public void GetSoundData(int soundID)
    {
        // The reply is handled by OnChatSoundReceived.
        ChatRequestSoundReq chatResp = new ChatRequestSoundReq();
        chatResp.sound_id = soundID;
        ProtocolManager.instance.SendMessage((int)CHATRECEIVE_TAG.ChAT_RECEIVE_TAG_REQ_SOUND, chatResp);
    }

    /// <summary>
    /// Keyed by channel number; the CASE list collects every stored message.
    /// </summary>
    private Dictionary<int, List<ChatData>> ChatHistoryData = new Dictionary<int, List<ChatData>>();
    /// <summary>
    /// Channels whose history has been requested; only the keys are read.
    /// </summary>
    private Dictionary<int, int> ReqHistoryDict = new Dictionary<int, int>();
}
