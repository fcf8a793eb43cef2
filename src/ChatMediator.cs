/*
 * Routes chat notifications between the chat panel, the main-menu shortcut strip and ChatCommand.
 * Outgoing text or voice passes through SendMsgReq. SendMsgReq first lets GMSpeaker consume typed
 * commands, then picks the speaker path or the normal path. Both paths build a SendChatMSG in
 * getChatOBJ and send it to ChatCommand with type SEND_MSG_REQ. Incoming messages from ChatProxy
 * arrive as GET_MSG and go to both views. The send paths read the channel and private target from
 * chatView, which only OnShowMsgPanel assigns, so the panel must be open first.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using System.Collections;
using Config;
using System.Collections.Generic;
using GameSocialCommon;
using NetProtocol;
using JsonFx.Json;

public class ChatMediator : Mediator
{

    /// <summary>
    /// `new` hides the base Mediator NAME; ChatModule registers and removes the mediator by this
    /// value.
    /// </summary>
    public static new string NAME = "ChatMediator";
    /// <summary>
    /// Assigned when OnShowMsgPanel opens the chat panel and set to null when it closes it; null
    /// means the panel was not opened through this mediator.
    /// </summary>
    ChatView chatView;
    ChatShotcutView shortcutView;
    /// <summary>
    /// Finds the component on the main menu's chat part the first time it can and caches it; while
    /// the menu or its chat part is missing it returns null and tries again on the next access.
    /// </summary>
    public ChatShotcutView ShortcutView
    {
        get
        {
            if (shortcutView == null)
            {
                if (ManagerTemplate<UIManager>.instance.MainMenuUI != null && ManagerTemplate<UIManager>.instance.MainMenuUI.chatpart != null)
                {
                    shortcutView = ManagerTemplate<UIManager>.instance.MainMenuUI.chatpart.GetComponent<ChatShotcutView>();
                }
            }
            return shortcutView;
        }
    }
    public ChatMediator(object data)
        : base(NAME)
    {
    }

    /// <summary>
    /// Notifications not listed here never reach HandleNotification, so a new case there also needs
    /// an entry in this list.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        List<string> interestList = new List<string>();
        interestList.Add(ChatNotes.GET_MSG);
        // A plain literal, not a ChatNotes constant; ChatProxy sends it for incoming speaker
        // messages.
        interestList.Add("ADD_BBMSG");
        interestList.Add(ChatNotes.SEND_SPEAKER_MSG);
        interestList.Add(ChatNotes.SEND_MSG);
        interestList.Add(ChatNotes.SEND_MICRO_MSG);
        interestList.Add(ChatNotes.DELETE_MSG); // 删除聊天
        interestList.Add(ChatNotes.SHOW_CHANNEL_MSG); // 显示某个频道的聊天信息
        interestList.Add(ChatNotes.SHOW_MSG_PANEL); // 显示聊天窗口
        interestList.Add(ChatNotes.CHAT_PRIVATE);// 私聊
        interestList.Add(ChatNotes.CHAT_SHOW_GOODS);// 展示装备

        interestList.Add(ChatNotes.GET_SOUND_SPEECH);
        interestList.Add(ChatNotes.UPDATE_SOUND_MSG_URL);
        interestList.Add(ChatNotes.GET_CHAT_HISTORY_COMP);
        return interestList;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case ChatNotes.GET_MSG:// 获取聊天
                OnGetMsg(notification.Body as ChatData);
                break;

            case ChatNotes.GET_CHAT_HISTORY_COMP:
                OnGetHistoryMsg();
                break;

            case ChatNotes.SEND_MSG:
                SendMsgReq(notification.Body as string);
                break;

            case "ADD_BBMSG":
                UpdateSpeakerCount();
                break;

            case ChatNotes.SEND_MICRO_MSG:
                // Voice input passes empty text, so GMSpeaker finds no command and the SoundData
                // carries the content.
                SendMsgReq(string.Empty, (SoundData)notification.Body);
                break;

            case ChatNotes.SHOW_CHANNEL_MSG:
                // The body must be a boxed int channel; the cast throws on any other type.
                ShowChannelMsg((int)notification.Body); // 显示某个频道的聊天信息
                break;

            case ChatNotes.SHOW_MSG_PANEL: // 显示聊天窗口
                OnShowMsgPanel();
                break;

            case ChatNotes.CHAT_PRIVATE:
                OnChatPrivate(notification.Body as ChatPrivateOBJ);
                break;

            case ChatNotes.CHAT_SHOW_GOODS: // 展示装备
                {
                    OnChatShowGoods(notification.Body as ChatShowGoods);
                }
                break;
            case ChatNotes.GET_SOUND_SPEECH:
                OnGetSoundSpeechContent((SoundData)notification.Body);
                break;
            case ChatNotes.UPDATE_SOUND_MSG_URL:
                OnUpdateSoundMsgURL(notification.Body as ChatData);
                break;
        }
    }

    void OnChatShowGoods(ChatShowGoods chatShowGoods)
    {
        // Keeps channel 4 when the open panel already shows it; otherwise, including when chatView
        // is null, uses 0.
        int show_panel_channel = ((chatView != null && chatView.SelectChannel == 4) ? 4 : 0);
        // Opening the panel here assigns chatView, which the call below dereferences.
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Chat/ChatPanel"))
        {
            OnShowMsgPanel(show_panel_channel);
        }
        chatView.ShowGoodsToOther(chatShowGoods);
    }

    private void OnGetHistoryMsg()
    {
        // ChatProxy stores history without a GET_MSG per message, so this one notification per
        // batch is the shortcut view's signal that history arrived.
        if (ShortcutView != null)
        {
            ShortcutView.Init();
        }
    }

    private void OnUpdateSoundMsgURL(ChatData data)
    {
        // ChatProxy sends a new ChatData carrying the ID of the locally shown voice message plus
        // the server's info, so the item already on screen is updated in place rather than a
        // second one being added.
        if (chatView != null)
        {
            GameObject item = chatView.GetChatItemView(data.ChatID);
            if (item != null)
            {
                ChatMsgItem msgItem = item.GetComponent<ChatMsgItem>();
                msgItem.UpdateData(data.ChatInfo);
            }
        }
    }

    /// <summary>
    /// Builds a response-shaped record of the player's own voice message and hands it to
    /// ChatCommand as SEND_SOUND_SPEECH.
    /// </summary>
    private void OnGetSoundSpeechContent(SoundData sData)
    {
        ChatResp chatResp = new ChatResp();
        RespChatInfo chatInfo = new RespChatInfo();
        // The filtered text is written back into sData, so later readers of this SoundData see the
        // filtered text.
        sData.voiceTxt = SpecialManager.instance.getPeopleWord(sData.voiceTxt);
        FillChatInfo(chatInfo, sData.voiceTxt);
        chatResp.resp_chat_info = chatInfo;
        // Overrides the content_type set by FillChatInfo: with auto-translate on, the message
        // counts as text, otherwise as sound.
        chatResp.resp_chat_info.content_type = (SettingManager.instance.soundData.IsAutoTranslate) ? (byte)ContentType.TEXT : (byte)ContentType.SOUND;
        // The byte cast wraps durations above 255; for example, 300 becomes 44.
        chatResp.resp_chat_info.sound_length = (byte)sData.time;
        SendNotification(ChatCommand.NAME, chatResp, ChatNotes.SEND_SOUND_SPEECH);
    }

    /// <summary>
    /// Fills the record as if the server had echoed the player's message; requires chatView.
    /// </summary>
    private void FillChatInfo(RespChatInfo chatInfo, string text)
    {
        // Channels 0 and -1 both map to ChatType.ALL; any other selected channel is used as is, so
        // 3 stays 3. SendSpeakerMsg and getChatOBJ repeat this mapping, so a change must be made
        // in all three.
        chatInfo.chat_type = (byte)(((chatView.SelectChannel != 0 && chatView.SelectChannel != -1) ? chatView.SelectChannel : (int)ChatType.ALL));
        chatInfo.chat_param = 0;
        chatInfo.content_type = 1;
        chatInfo.content = text;
        chatInfo.sound_length = 0;
        chatInfo.sound_url = string.Empty;
        chatInfo.talk_player_id = PlayerManager.me.id;
        chatInfo.talk_player_name = PlayerManager.me.nick_name;
        chatInfo.talk_player_sex = PlayerManager.me.sex;
        chatInfo.to_player_name = string.Empty;
        chatInfo.to_vip = 0;
        chatInfo.time = ManagerTemplate<TimeManager>.instance.CurServerTime();
        chatInfo.vip = PlayerManager.me.vip;
        chatInfo.charge_card_type = (short)ManagerTemplate<NewActivityManager>.instance.GetNianOrYueCardType();
        // A positive private target ID turns the record into a private message addressed to that
        // player.
        if (chatView.privateChatPlayerID > 0)
        {
            chatInfo.chat_param = chatView.privateChatPlayerID;
            chatInfo.to_player_name = chatView.privateChatPlayerName;
            chatInfo.vip = (byte)chatView.privateChatPlayerVIP;
        }
    }

    private void SendMsgReq(string content, SoundData soundData = null)
    {
        // Commands are consumed first, so a typed command never reaches the speaker path or the
        // normal path.
        if (GMSpeaker(content))
            return;
        // The speaker path applies only while the speaker toggle is active and the channel is not
        // TEAM; team messages always take the normal path.
        if (chatView.SpeakerIcon.SPSpkCheck.activeInHierarchy
            && (chatView.SelectChannel != (int)ChatType.TEAM))
        {
            // Requires at least one world speaker item or the VIP free-speaker privilege.
            if (ManagerTemplate<ItemManager>.instance.SpecifyItemCount((int)SpeakerItemID.WORLD) > 0
                || ManagerTemplate<VipManager>.instance.GetVipPrivilegeFreeTrumpet())
            {
                SendSpeakerMsg(content, soundData);
            }
            else
            {
                // Without either, the toggle is unchecked and the mall dialog opens for that item;
                // the message is dropped, not sent as a normal message.
                chatView.SpeakerIcon.SPSpkCheck.SetActive(false);
                //弹出商城商品数量不足的窗体
                SendNotification("mall_show_dialog", MallDialog.Open(1, (int)SpeakerItemID.WORLD));
                return;
            }
        }
        else
        {
            SendMsg(content, soundData);
        }
    }

    private void SendSpeakerMsg(string content, SoundData soundData = null)
    {
        // Voice input uses its recognised text; typed input is trimmed.
        string inputContent = (soundData != null) ? soundData.voiceTxt : content.Trim();
        // Only empty text without sound is dropped; a voice message with empty text is still sent.
        if (inputContent.Length == 0 && soundData == null)
            return;

        // Speaker messages skip CheckSendMsg, so the level limit in SendMsg does not apply here.
        SendChatMSG chat = getChatOBJ(inputContent, soundData);
        chat.contentType = (soundData != null && (!SettingManager.instance.soundData.IsAutoTranslate)) ? (byte)ContentType.SOUND : (byte)ContentType.TEXT;
        // getChatOBJ set type and param from the selected channel. Here type becomes SPEAKER while
        // param stays, and the target channel moves to hornChannelType.
        chat.type = (byte)ChatType.SPEAKER;
        chat.hornChannelType = (byte)(((chatView.SelectChannel != 0 && chatView.SelectChannel != -1) ? chatView.SelectChannel : (int)ChatType.ALL));
        Debug.LogError("hornChannelType: " + chat.hornChannelType);
        SendNotification(ChatCommand.NAME, chat, ChatNotes.SEND_MSG_REQ);
    }

    /// <summary>
    /// 发送聊天请求
    /// </summary>
    /// <param name="content">消息内容</param>
    /// <param name="soundData">部分情况也会作为语音内容发送</param>
    private void SendMsg(string content, SoundData soundData = null)
    {
        // Checks run in this order: level limit, then no channel selected (-1), then empty text
        // without sound; only the level check shows a tip.
        if (!CheckSendMsg())
            return;

        if (chatView.SelectChannel == -1)
        {
            return;
        }

        if (soundData == null && content.Trim().Length == 0)
        {
            return;
        }
        else
        {
            if (soundData == null)
            {
                string inputContent = content.Trim();
                if (inputContent.Length > 0)
                {
                    SendChatMSG chat = getChatOBJ(inputContent);
                    chat.contentType = (byte)ContentType.TEXT;
                    SendNotification(ChatCommand.NAME, chat, ChatNotes.SEND_MSG_REQ);
                }
            }
            else
            {
                SendChatMSG chat = getChatOBJ(soundData.voiceTxt, soundData);
                // With auto-translate on, a voice message goes as TEXT, so only voiceTxt is sent;
                // otherwise it goes as SOUND with the URL and length copied by getChatOBJ.
                chat.contentType = (SettingManager.instance.soundData.IsAutoTranslate) ? (byte)ContentType.TEXT : (byte)ContentType.SOUND;
                SendNotification(ChatCommand.NAME, chat, ChatNotes.SEND_MSG_REQ);
            }
        }
    }

    private void UpdateSpeakerCount()
    {
        // Runs for each incoming speaker message; does nothing while the chat panel is closed.
        if (chatView != null)
        {
            chatView.SpeakerIcon.SetSpeakerCount();
        }
    }




    /// <summary>
    /// 自定义字符处理
    /// </summary>
    bool CustomMsg(string talkMsg)
    {
        // Only exact matches of the trimmed text count. Each match performs its action and returns
        // true, which makes SendMsgReq drop the text instead of sending it.
        if (talkMsg == "ml@ml")//打开日志面板
        {
            ManagerTemplate<UIManager>.instance.OpenTheLogPlane();
            return true;
        }
        else if (talkMsg == "@!code!@")//发布版本号
        {
            if (chatView != null)
                chatView.AddSystemTip(GameConfig.GameVersion);
            return true;
        }

        // Any text equal to one of these case labels is never sent as chat, even a case like "a"
        // that does nothing.
        switch (talkMsg)
        {

            case "dz":
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonTeamPanel");
                return true;
            case "mall":
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Mall/ShopPanel");
                return true;
            case "ff":
                ManagerTemplate<UIManager>.instance.ShowUIPanel(ResConfig.SELL_HALL_PANEL);
                return true;
            case "ee":
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/MainPanel/FunctionGroupView");
                return true;
            case "cc":
                PrireLin.Managers.SocketManager.instance.Close();
                return true;
            case "daily":
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/DailyActivity/DailyActivityPanel");
                return true;
            case "tt":
                ManagerTemplate<UIManager>.instance.ShowUIPanel("TestUpdate");
                return true;
            case "ds":
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Arena/DungeonPointShopPanel");
                return true;
            case "rc":
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/BackPack/RoleComPanel", true, "1");
                return true;
            case "@close":
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/DailyLoginGift/CloseGamePanel");
                return true;
            case "zx":
                SendNotification("NEW_VITALITY_SHOW_PANEL");
                return true;
            case "cm":
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Arena/ClashPointShopPanel");
                return true;
            case "zz":
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/CampWar/CampWarHonorPanel");
                return true;
            case "a":
                return true;
            case "shine":
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/ExcitingAct/OpenSkyBox");
                return true;
            case "ronglu":
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Craft/CraftPanel2");
                return true;
            case "qiyu":
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/FloorPanel",true, "3");
                return true;
            case "kaifu":
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/ExcitingAct/OpenServiceComPanel");
                return true;
            case "cj":
                // Only logs the current scene ID; nothing is shown to the player.
                SceneTemplate init = ManagerTemplate<MapSceneManager>.instance.getCurMapInfo();
                Debug.LogError("......changjingID......." + init.sceneId);
                return true;
            case "kf":
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/DailyActivity/CrossServiceBattle");
                return true;
        }
        return false;
    }

    /// <summary>
    /// !开头为GM指令
    /// @开头为客户端域内指令
    /// </summary>
    /// <param name="content">内容中的第1位</param>
    /// <returns>是否处理的GM命令以及自定义消息</returns>
    private bool GMSpeaker(string content)
    {
        // Surrounding spaces still match a command after trimming; empty text returns false, which
        // is how voice input passes through.
        string talkMsg = content.Trim();
        if (talkMsg.Length == 0)
            return false;

        if (CustomMsg(talkMsg))
            return true;

        // A leading "!" sends the whole trimmed text to ChatCommand as the SENT_GM body, and the
        // normal chat path is skipped.
        if (talkMsg.Substring(0, 1) == "!")
        {
            SendChatMSG chat = getChatOBJ(talkMsg);
            chat.contentType = (byte)ContentType.TEXT;
            SendNotification(ChatCommand.NAME, talkMsg, ChatNotes.SENT_GM);
            return true;
        }

        return false;
    }

    private bool CheckSendMsg()
    {
        // Players below level 20 get the tip and the message is dropped.
        if (PlayerManager.me.lv < 20)
        {
            TipsManager.ShowOTTip("chat_world_lv_limit");
            return false;
        }
        return true;
    }

    /// <summary>
    /// 填充聊天数据
    /// </summary>
    private SendChatMSG getChatOBJ(string msg, SoundData soundData = null)
    {
        // Reads the selected channel, private target and shown item from chatView, so chatView
        // must be set.
        SendChatMSG chat = new SendChatMSG();
        chat.msg = msg;
        chat.type = (byte)(((chatView.SelectChannel != 0 && chatView.SelectChannel != -1) ? chatView.SelectChannel : (int)ChatType.ALL));
        if (soundData != null)
        {
            chat.soundUrl = soundData.soundURL;
            chat.soundTime = (byte)soundData.time;
        }
        // The extra parameter depends on the channel: guild ID for UNION, team ID for TEAM, target
        // player ID for PRIVATE. Other channels leave it at its default.
        if (chat.type == (byte)ChatType.UNION)
        {
            chat.param = PlayerManager.me.guild_id;
        }
        if (chat.type == (byte)ChatType.TEAM)
        {
            chat.param = PlayerManager.me.team_id;
        }
        if (chat.type == (byte)ChatType.PRIVATE)
        {
            chat.type = (byte)ChatType.PRIVATE;
            chat.param = chatView.privateChatPlayerID;
            // Removes the private prefix by its length only. A 5-character head on a 12-character
            // message leaves 7 characters; a message shorter than the head throws.
            chat.msg = msg.Substring(chatView.privateMSGHead.Length);
        }
        // 推送物品
        if (chatView.showGoodsObj != null)
        {
            // Keeps only the text after the shown item's name, so the name goes in items rather
            // than in the text. If the name is missing, the whole text is kept.
            int name_index = msg.IndexOf(chatView.showGoodsObj.goodName);
            int sub_index = (name_index >= 0) ? name_index + chatView.showGoodsObj.goodName.Length : 0;
            string newMsg = msg.Substring(sub_index);
            // The 30-character limit applies after the name is removed; 45 characters after the
            // name keep only the first 30.
            newMsg = (newMsg.Length > 30) ? newMsg.Substring(0, 30) : newMsg;
            chat.msg = newMsg;
            chat.items = new List<long> { chatView.showGoodsObj.goodId };
        }
        else
        {
            // Without a shown item the same limit applies to the whole text; a message of exactly
            // 30 characters is kept intact.
            chat.msg = (chat.msg.Length > 30) ? chat.msg.Substring(0, 30) : chat.msg;
        }
        return chat;
    }
    private void OnChatPrivate(ChatPrivateOBJ data)
    {
        // Opening the panel first assigns chatView; without it, ShowChannelMsg would do nothing
        // and SendMsgToPlayer would have no view.
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Chat/ChatPanel"))
        {
            OnShowMsgPanel();
        }
        ShowChannelMsg((int)ChatType.PRIVATE);
        chatView.SendMsgToPlayer(data.playerID, data.playerName, data.playerVIP);
    }

    private void ShowChannelMsg(int channel)
    {
        // Does nothing while the panel is closed. Otherwise it asks ChatProxy for the channel's
        // list, which is null until something has been stored for that channel.
        if (chatView != null)
        {
            List<ChatData> msgList = Proxy.GetChatListByType(channel);
            chatView.ShowMsg(msgList, channel);
        }
    }

    private void OnShowMsgPanel(int channel = (int)ChatType.CASE)
    {
        // Toggles the panel: if closed, it opens it and shows its selected channel; if open, it
        // closes it and clears chatView.
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Chat/ChatPanel"))
        {
            GameObject go = ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Chat/ChatPanel");
            chatView = go.GetComponent<ChatView>();
            ShowChannelMsg(chatView.SelectChannel);
        }
        else
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Chat/ChatPanel");
            chatView = null;
        }
    }

    private void OnGetMsg(ChatData chatResp)
    {
        // The panel gets the message only while it is active; the shortcut strip gets it whenever
        // it can be found.
        if (chatView != null && chatView.gameObject.activeInHierarchy)
        {
            chatView.AddMsg(chatResp);
        }

        if (ShortcutView != null)
        {
            ShortcutView.AddMsg(chatResp);
        }
    }

    public ChatProxy Proxy
    {
        // Looked up on each access rather than cached, so it works even though ChatModule
        // registers the proxy after this mediator.
        get { return this.Facade.RetrieveProxy(ChatProxy.NAME) as ChatProxy; }
    }
    public override void OnRemove()
    {
    }
}
