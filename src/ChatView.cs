/*
 * Drives the chat panel: channel toggles, a text input with a protected "@name:" prefix for
 * private chat and an optional item-name tag, voice and face buttons, and a scrolling list of
 * message items. ShowMsg loads a channel's history into ChannelChatList and builds the newest
 * entries, and a finished drag far enough down builds older ones through AddChatItemsToList.
 * AddMsg appends live messages. Item GameObjects are cached by ChatID in ChatItemViewDict and
 * reused across channel switches; history items take names counting down from the list length,
 * while live and tip items count up from it. Update caches the input text each frame, and
 * ClickSendMsg sends that cached text through the PureMVC facade once its channel checks pass.
 */
using UnityEngine;
using System.Collections.Generic;
using NetProtocol;
using PrireLin.Managers;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class ChatView : Panel {
    public UIButton BtnSend;
    public MicroPhoneInput BtnMicroInput;
    public UIButton BtnSpeaker;
    public UIButton BtnFace;
    public UIInput InputMsg;
    public UIToggle BtnScene;
    public UIToggle BtnAll;
    public UIToggle BtnGuild;
    public UIToggle BtnTeam;
    public UIToggle BtnPrivate;
    public UIToggle BtnBlessings;
    public UIToggle BtnAutoTrans;
    public UIScrollView ScrollView;
    public GameObject FaceView;
    public UIGrid ListParent;
    public SpeakerIconView SpeakerIcon;

    /// <summary>
    /// Backing field for SelectChannel; holds a SendChatMSG.ChatType value as an int.
    /// </summary>
    int sChannel;
    /// <summary>
    /// Set only in ClickSendMsg, so voice presses are throttled against the last text send.
    /// </summary>
    long lastTalkTime;//上次聊天时间用来判断发言频率
    /// <summary>
    /// Focus state of InputMsg seen on the previous Update, used to detect focus changes.
    /// </summary>
    bool lastSelectState;
    /// <summary>
    /// True on a frame where focus or text changed; Update skips its prefix and item guards on such
    /// frames.
    /// </summary>
    bool selectStateChange;
    /// <summary>
    /// Input text as of the last Update; this, not InputMsg.value, is what ClickSendMsg sends.
    /// </summary>
    string curContent;

    //for @
    public long privateChatPlayerID;
    public string privateChatPlayerName;
    public int privateChatPlayerVIP;
    public string privateMSGHead;

    /// <summary>
    /// Appended to the input once by UpdateMsgInputHeader, which then sets it back to null.
    /// </summary>
    public ChatShowGoods showGoodsObj;//聊天发送展示物品道具

    /// <summary>
    /// Length of the loaded history; AddMsg and AddSystemTip post-increment it to name new items,
    /// so live items come after the newest history item.
    /// </summary>
    public int ChannelChatListCount;
    /// <summary>
    /// Copy of the shown channel's history; AddChatItemsToList removes entries as it builds them,
    /// so it holds only entries not yet built.
    /// </summary>
    public System.Collections.Generic.List<ChatData> ChannelChatList;
    /// <summary>
    /// Items stay cached while hidden, so switching back to a channel reactivates them instead of
    /// creating new ones.
    /// </summary>
    private System.Collections.Generic.Dictionary<long, GameObject> ChatItemViewDict = new System.Collections.Generic.Dictionary<long, GameObject>();//缓存获取
    /// <summary>
    /// Counts down from the history length as older items are built, so each batch gets lower names
    /// than the one before.
    /// </summary>
    private int ChatItemIndex;
    /// <summary>
    /// Set by the first finished drag and cleared only in _Dispose; while set, AddMsg stops
    /// auto-scrolling for other players' messages.
    /// </summary>
    private bool IsDragScrollView = false;
    /// <summary>
    /// Every assignment rewrites the input through UpdateMsgInputHeader, so changing channel can
    /// replace what was typed.
    /// </summary>
    public int SelectChannel {
        get {
            return sChannel;
        } set {
            sChannel = value;
            UpdateMsgInputHeader();
        }
    }

    /// <summary>
    /// Returns the cached item for chatID, or null when no item has been built for it.
    /// </summary>
    public GameObject GetChatItemView(long chatID)//缓存获取
    {
        if (ChatItemViewDict.ContainsKey(chatID))
        {
            return ChatItemViewDict[chatID];
        }
        return null;
    }

    /// <summary>
    /// All six channel toggles share ClickMsgChannel, which reads the channel from the toggle's
    /// object name. The two event listeners added here are removed in _Dispose.
    /// </summary>
    protected override void _Init() {
        Pool.GetComponent<UIEventListener>(BtnSend).onClick = ClickSendMsg;
        Pool.GetComponent<UIEventListener>(BtnPrivate).onClick = ClickMsgChannel;
        Pool.GetComponent<UIEventListener>(BtnTeam).onClick = ClickMsgChannel;
        Pool.GetComponent<UIEventListener>(BtnBlessings).onClick = ClickMsgChannel;
        Pool.GetComponent<UIEventListener>(BtnGuild).onClick = ClickMsgChannel;
        Pool.GetComponent<UIEventListener>(BtnAll).onClick = ClickMsgChannel;
        Pool.GetComponent<UIEventListener>(BtnScene).onClick = ClickMsgChannel;
        Pool.GetComponent<UIEventListener>(BtnFace).onClick = ClickFace;
        Pool.GetComponent<UIEventListener>(BtnAutoTrans).onClick = ClickAutoTrans;

        // Uses += so any other press handlers on the microphone button stay attached.
        Pool.GetComponent<UIEventListener>(BtnMicroInput).onPress += OnPressbtnMicro;

        SpeakerIcon.SetSpeakerCount();

        ScrollView.onDragFinished = OnDragScrollFinish;

        // Starts the toggle from the saved setting; ClickAutoTrans writes changes back.
        BtnAutoTrans.value = SettingManager.instance.soundData.IsAutoTranslate;

        EventManager.instance.AddEventListener(EventManager.instance, "SELECT_FACE", OnSelectFace);
        EventManager.instance.AddEventListener(EventManager.instance, "GET_CHAT_ITEM_COMP", OnGetChatItemInfo);//聊天获取
    }

    void OnEnable() {
        // Each buffered string overwrites the input, so only the last one remains: for ["a", "b"]
        // the input becomes "b". ClickSendMsg clears the buffer after a send.
        if (PlayerManager.instance.strBuf != null) {
            PlayerManager.instance.strBuf.ForEach(str => {
                Debug.Log("str=====" + str);
                InputMsg.value = str;
            });
        }
    }

    void OnPressbtnMicro(GameObject go, bool state) {
        // Voice input goes through the same throttle as text; when blocked, the press never
        // reaches the microphone control.
        if (CheckFreq())
            return;

        BtnMicroInput.OnPressbtnMicro(go, state);
    }

    bool CheckFreq() {
        // True means blocked: the gap since lastTalkTime, in CurServerTime units, is under 6000,
        // and a system tip is added to the list.
        if ((TimeManager.instance.CurServerTime() - lastTalkTime) < 6000) {
            AddSystemTip("聊天太频繁，请稍等！");
            return true;
        }
        return false;
    }

    void ClickAutoTrans(GameObject go) {
        // Copies the toggle's value into the saved setting and shows one of two tips depending on
        // it.
        SettingManager.instance.soundData.IsAutoTranslate = BtnAutoTrans.value;
        if (BtnAutoTrans.value) {
            TipsManager.ShowTip(3731);
        } else {
            TipsManager.ShowTip(3732);
        }
    }

    /// <summary>
    /// 退出功能模块，释放资源
    /// </summary>
    protected override void _Dispose() {
        // Clearing the drag flag lets the next session auto-scroll again.
        IsDragScrollView = false;
        BtnMicroInput.CloseConnection();
        // Mirrors the AddEventListener calls in _Init so neither handler stays registered after
        // the panel is disposed.
        EventManager.instance.RemoveEventListener(EventManager.instance, "SELECT_FACE", OnSelectFace);
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_CHAT_ITEM_COMP", OnGetChatItemInfo);
    }

    void OnDragScrollFinish() {
        IsDragScrollView = true;
        if (ChannelChatList.Count > 0) {
            // Only when older entries remain and the list is pulled below -70 local y are three
            // more built; with 15 left it builds entries 12 to 14 and leaves 12.
            if (ScrollView.transform.localPosition.y < -70f)//这点的值要注意了。
            {
                AddChatItemsToList(ChannelChatList, 3);
            }
        }
    }

    /// <summary>
    /// Checks run in order: empty text, Blessings (never sendable here), throttle, private target
    /// and text beyond the prefix, guild membership, then team membership (3 is ChatType.Team). The
    /// first failing check returns without sending or touching lastTalkTime.
    /// </summary>
    void ClickSendMsg(GameObject go) {
        if (InputMsg.value == string.Empty) {
            return;
        }
        if (SelectChannel == (int)SendChatMSG.ChatType.Blessings) {
            return;
        }
        if (CheckFreq()) {
            return;
        }
        if (SelectChannel == (int)SendChatMSG.ChatType.Private) {
            if (privateChatPlayerID == 0) {
                TipsManager.ShowTip(268);
                return;
            }
            if (InputMsg.value == privateMSGHead) {
                return;
            }
        }
        if (SelectChannel == (int)SendChatMSG.ChatType.Guild && PlayerManager.me.guild_id <= 0) {
            TipsManager.ShowOTTip("no_guild");
            return;
        }
        if (SelectChannel == 3 && PlayerManager.me.team_id <= 0) {
            TipsManager.ShowOTTip("no_team");
            return;
        }

        // Sends curContent, the text Update cached, not InputMsg.value read now.
        Facade.Instance.SendNotification("SEND_MSG", curContent);
        InputMsg.value = string.Empty;
        // Stamping the time after a send starts the next window checked by CheckFreq.
        lastTalkTime = TimeManager.instance.CurServerTime();

        // Restores the "@name:" prefix on the private channel after the input was cleared.
        UpdateMsgInputHeader();
        PlayerManager.instance.strBuf.Clear();
    }

    void UpdateMsgInputHeader() {
        if (SelectChannel == (int)SendChatMSG.ChatType.Private) {
            InputMsg.value = privateMSGHead;
            // If the input did not keep the assigned text exactly, its label is refreshed.
            if (InputMsg.value != privateMSGHead) {
                InputMsg.UpdateLabel();
            }
        }
        if (showGoodsObj != null) {
            InputMsg.value += showGoodsObj.goodName;
            if (showGoodsObj.isbind == 1) {
                InputMsg.value += "(已绑)";
            } else {
                Config.Goodscfg cfg = ItemManager.instance.GetGoodsCfg(showGoodsObj.goodcfgId);
                if (cfg != null && cfg.type == 1) {
                    InputMsg.value += "(非绑)";
                }
            }

            // Cleared so the name is appended only once, not on every later channel change.
            showGoodsObj = null;
        }
    }

    void Update() {
        //当输入框失去焦点或者文本改变时 才进行操作
        if (InputMsg.isSelected != lastSelectState || InputMsg.value != curContent) {
            lastSelectState = InputMsg.isSelected;
            selectStateChange = true;
            curContent = InputMsg.value;
        } else {
            // Only a quiet frame with the same focus and text runs the guards below, so an edit
            // that breaks the prefix is undone on the frame after it.
            selectStateChange = false;
        }

        // Keeps the private toggle on while the private channel is selected, for example after
        // SendMsgToPlayer.
        if (SelectChannel == (int)SendChatMSG.ChatType.Private && !BtnPrivate.value) {
            BtnPrivate.value = true;
        }

        //已经选择中了则进行文本判断，不能删除与修改xxx_name: name 这部分文本
        if (InputMsg.isSelected && !selectStateChange) {
            if (SelectChannel == (int)SendChatMSG.ChatType.Private) {
                // Example: with head "@Bob:", both "@Bo" (length 3 under 5) and "@Rob:hi"
                // (different start) reset the input to "@Bob:".
                if ((InputMsg.value.Length < privateMSGHead.Length || privateMSGHead != InputMsg.value.Substring(0, privateMSGHead.Length))) {
                    InputMsg.value = privateMSGHead;
                }
            }


            if (showGoodsObj != null) {
                int index = InputMsg.value.IndexOf(showGoodsObj.goodName);
                if (index == -1) {
                    // Channel 4 is ChatType.Private, so there the prefix is kept; other channels
                    // clear the input.
                    InputMsg.value = SelectChannel == 4 ? privateMSGHead : string.Empty;
                    showGoodsObj = null;
                }
            }
        }
    }


    /// <summary>
    /// privateMSGHead must be set before the final UpdateMsgInputHeader call, because the
    /// SelectChannel setter on the first line has already run it with the previous head.
    /// </summary>
    public void SendMsgToPlayer(long playerID, string playerName, int playerVIP) {
        SelectChannel = (int)SendChatMSG.ChatType.Private;
        BtnPrivate.value = true;
        privateChatPlayerID = playerID;
        privateChatPlayerName = playerName;
        privateChatPlayerVIP = playerVIP;
        privateMSGHead = string.Format("@{0}:", playerName);
        UpdateMsgInputHeader();
    }

    /// <summary>
    /// Resets the cached text along with the input so Update compares from empty, then the header
    /// pass appends the item name.
    /// </summary>
    public void ShowGoodsToOther(ChatShowGoods obj) {
        InputMsg.value = string.Empty;
        curContent = string.Empty;
        showGoodsObj = obj;
        UpdateMsgInputHeader();
    }



    void OnSelectFace(params object[] args) {
        // Drops the first seven characters of the clicked face button's name and appends the rest
        // after "@"; a name shorter than seven characters makes Substring throw.
        string face = ((string)args[0]).Substring(7);
        InputMsg.value += "@" + face;
    }

    void ClickFace(GameObject go) {
        FaceView.SetActive(!FaceView.activeInHierarchy);
    }

    void ClickMsgChannel(GameObject go) {
        // Toggle names are "Btn" plus a number, and the channel is that number minus 1: "Btn5"
        // gives 4 (Private). A tail that is not an integer makes int.Parse throw.
        int channel = int.Parse(go.name.Substring(3, go.name.Length - 3)) - 1;
        // Switching to private restores the prefix only once a target is set; switching to World
        // or none drops input that is only the prefix.
        if (channel == (int)SendChatMSG.ChatType.Private) {
            if (!string.IsNullOrEmpty(privateMSGHead) && privateChatPlayerID != 0) {
                InputMsg.value = privateMSGHead;
            }
        } else if (channel == (int)SendChatMSG.ChatType.World || channel == (int)SendChatMSG.ChatType.none) {
            if (InputMsg.value == privateMSGHead) {
                InputMsg.value = string.Empty;
            }
        }
        // "Btn6" maps first to 5 (System) and is bumped to 6 (Blessings); the input is cleared
        // because Blessings cannot be sent from ClickSendMsg.
        if (go.name == "Btn6") {
            channel++;
            InputMsg.value = string.Empty;
        }

        // The setter rewrites the input before the notification asks for the channel's messages.
        SelectChannel = channel;
        Facade.Instance.SendNotification("SHOW_CHANNEL_MSG", SelectChannel);
    }

    private void ClickClose(GameObject go) {
        Facade.Instance.SendNotification("SHOW_MSG_PANEL", false);
    }

    void OnGetChatItemInfo(params object[] args) {
        // The event is shared through EventManager.instance, so it is ignored unless the chat
        // panel is showing.
        if (!UIManager.instance.isPanelShow("UI/Prefab/Chat/ChatPanel")) {
            return;
        }
        InvGameItem item = new InvGameItem(args[0] as GoodsInfoList);
        NewNormalTips tip = UIManager.instance.CreateTips();

        // One equipped match gets one comparison and two get one each with its own label; any
        // other count shows the tip with no comparison.
        List<InvGameItem> compareItemList = ItemManager.instance.HasEquip(item);
        if (compareItemList.Count == 1) {
            InvGameItem compareItem = compareItemList[0];
            tip.AddCompare(compareItem, "佩戴后属性");
        } else if (compareItemList.Count == 2) {
            InvGameItem compareItem1 = compareItemList[0];
            InvGameItem compareItem2 = compareItemList[1];
            tip.AddCompare(compareItem1, "对比右手");
            tip.AddCompare(compareItem2, "对比左手");
        }
        tip.ShowTips(item);
    }

    public void ShowMsg(List<ChatData> msgList, int channel) {
        //根据当前需要显示的频道来置toggle的值
        SelectChannelByType(channel);

        // Hides the active items instead of destroying them; they stay in ChatItemViewDict for
        // reuse.
        ChatMsgItem[] list = ListParent.GetComponentsInChildren<ChatMsgItem>();
        foreach (ChatMsgItem item in list) {
            item.gameObject.SetActive(false);
        }

        // A null list leaves the panel empty and ChannelChatList unchanged.
        if (msgList == null) {
            return;
        }
        ChannelChatListCount = msgList.Count;
        ChatItemIndex = ChannelChatListCount;
        // Copied so AddChatItemsToList can remove entries without changing the caller's list.
        ChannelChatList = new System.Collections.Generic.List<ChatData>(msgList.ToArray());
        AddChatItemsToList(ChannelChatList, 10);
        // The scroll reset is scheduled with a zero-delay Invoke rather than called directly.
        Invoke("ResetScrollPosition", 0);
    }

    /// <summary>
    /// Turns on the toggle matching SelectChannel; values with no toggle, such as none, fall back
    /// to the all toggle.
    /// </summary>
    void SelectChannelByType(int channel) {
        if (SelectChannel == (int)SendChatMSG.ChatType.World) {
            BtnAll.value = true;
        } else if (SelectChannel == (int)SendChatMSG.ChatType.Team) {
            BtnTeam.value = true;
        } else if (SelectChannel == (int)SendChatMSG.ChatType.Guild) {
            BtnGuild.value = true;
        } else if (SelectChannel == (int)SendChatMSG.ChatType.Private) {
            BtnPrivate.value = true;
        } else if (SelectChannel == (int)SendChatMSG.ChatType.Blessings) {
            BtnBlessings.value = true;
        } else if (SelectChannel == (int)SendChatMSG.ChatType.Scene) {
            BtnScene.value = true;
        } else {
            BtnAll.value = true;
        }
    }


    /// <summary>
    /// Takes the newest CreateCount entries, builds them newest first, then removes them from
    /// msgList, so each call goes further back. Example: 25 entries with CreateCount 10 use entries
    /// 15 to 24 and leave 15.
    /// </summary>
    void AddChatItemsToList(List<ChatData> msgList, int CreateCount) {
        List<ChatData> curList = null;
        if (msgList.Count > CreateCount) {
            curList = msgList.GetRange(msgList.Count - CreateCount, CreateCount);
        } else {
            curList = msgList;
        }
        // When msgList is no larger than CreateCount, curList is the same list, so this reverses
        // msgList itself before it is cleared.
        curList.Reverse();
        // Tracks ChatIDs placed in this batch, so a ChatID that appears twice in one batch gets a
        // new item for its second entry instead of reusing the one already placed.
        Dictionary<long, GameObject> tempViewDict = new System.Collections.Generic.Dictionary<long, GameObject>();
        foreach (ChatData info in curList) {
            GameObject Msgitem = null;
            if (ChatItemViewDict.ContainsKey(info.ChatID) && !tempViewDict.ContainsKey(info.ChatID)) {
                Msgitem = ChatItemViewDict[info.ChatID];
                Msgitem.SetActive(true);
            } else {
                Msgitem = AddMsgItem(info, info.ChatInfo.chat_type);
                if (!ChatItemViewDict.ContainsKey(info.ChatID)) {
                    ChatItemViewDict.Add(info.ChatID, Msgitem);
                }
            }

            // Pre-decrement: with 25 entries the first batch names items "024" down to "015",
            // leaving ChatItemIndex at 15 for the next batch.
            Msgitem.GetComponent<ChatMsgItem>().SetName(getChatItemName(--ChatItemIndex));
            tempViewDict[info.ChatID] = Msgitem;
        }
        ListParent.Reposition();
        if (msgList.Count > CreateCount) {
            msgList.RemoveRange(msgList.Count - CreateCount, CreateCount);
        } else {
            msgList.Clear();
        }
    }

    //增加一条聊天信息
    public void AddMsg(ChatData ChatResp) {
        // Above 40 cached items, the one whose object name parses to the smallest number is
        // destroyed and removed from the cache before anything is added.
        if (ChatItemViewDict.Count > 40) {
            int minNum = int.MaxValue;
            GameObject minObj = null;
            long minKey = 0;
            foreach (KeyValuePair<long, GameObject> pair in ChatItemViewDict) {
                GameObject tempNode = pair.Value;
                if (int.Parse(tempNode.name) < minNum) {
                    minNum = int.Parse(tempNode.name);
                    minObj = tempNode;
                    minKey = pair.Key;
                }
            }
            if (minObj != null) {
                GameObject.Destroy(minObj);
                ChatItemViewDict.Remove(minKey);
            }
        }
        // Only messages for the selected channel, or every message when the channel is none, get
        // an item; others are not cached here.
        if (SelectChannel == ChatResp.ChatInfo.chat_type || SelectChannel == (int)SendChatMSG.ChatType.none) {
            GameObject item = AddMsgItem(ChatResp, ChatResp.ChatInfo.chat_type);
            // Dictionary.Add throws if this ChatID already has a cached item.
            ChatItemViewDict.Add(ChatResp.ChatID, item);
            // Live items count up from the history length: after 25 history entries the next
            // message is named "025".
            item.GetComponent<ChatMsgItem>().SetName(getChatItemName(ChannelChatListCount++));
            ListParent.Reposition();
            // Auto-scrolls unless the user has dragged the list, but always for the local player's
            // own messages.
            if (!IsDragScrollView || ChatResp.ChatInfo.talk_player_id == PlayerManager.me.id) {
                Invoke("ResetScrollPosition", 0);
            }
        }
    }

    /// <summary>
    /// Zero-pads to three digits: 7 gives "007", 42 gives "042", 123 stays "123", so names from 0
    /// to 999 sort alphabetically in numeric order.
    /// </summary>
    string getChatItemName(int ChannelChatListCount) {
        string name = string.Empty;
        if (ChannelChatListCount < 10) {
            name = "00" + ChannelChatListCount;
        } else if (ChannelChatListCount < 100) {
            name = "0" + ChannelChatListCount;
        } else {
            name = ChannelChatListCount.ToString();
        }
        return name;
    }

    /// <summary>
    /// One shared tip item, built on first use and reused afterwards.
    /// </summary>
    GameObject systemTipObj = null;
    public void AddSystemTip(string msg) {
        if (systemTipObj == null) {
            RespChatInfo systemTipRespInfo = new RespChatInfo();
            systemTipRespInfo.time = TimeManager.instance.CurServerTime();
            // 5 is ChatType.System, so AddItem also applies the header color.
            systemTipRespInfo.chat_type = 5;
            systemTipRespInfo.content_type = 2;
            systemTipRespInfo.content = msg;
            systemTipObj = AddItem(ChatData.CreateChatData(systemTipRespInfo));
        }
        systemTipObj.gameObject.SetActive(true);

        // Each call renames the tip with the next live number, placing it after the newest
        // message.
        systemTipObj.GetComponent<ChatMsgItem>().SetName(getChatItemName(ChannelChatListCount++));
        ListParent.Reposition();
        Invoke("ResetScrollPosition", 0);
    }

    GameObject AddMsgItem(ChatData msgData, byte type) {
        // A sender named "system" is shown as type 5 (System) whatever channel was passed in, and
        // the type is written back into the ChatData.
        byte showPanel = msgData.ChatInfo.talk_player_name == "system" ? (byte)5 : type;
        msgData.ChatInfo.chat_type = showPanel;
        GameObject msgItem = AddItem(msgData);

        return msgItem;
    }

    GameObject AddItem(ChatData info) {
        // Items come from the pool under the grid; ChatMsgItem gets the content color tag from
        // GetMsgColor.
        var item = Pool.Get("UI/Prefab/Chat/MsgItem", ListParent.transform);
        ChatMsgItem script = item.GetComponent<ChatMsgItem>();
        script.ContentColor = ChatView.GetMsgColor(info.ChatInfo.chat_type);
        if (info.ChatInfo.chat_type == (byte)SendChatMSG.ChatType.System) {
            script.HeaderColor = ChatView.GetMsgColor(info.ChatInfo.chat_type);
        }
        script.SetData(info.ChatInfo);
        return item;
    }

    public void ResetScrollPosition() {
        ScrollView.ResetPosition();
    }

    /// <summary>
    /// Returns a bracketed hex color tag for the type; none and World share one, and Blessings (6)
    /// and any unlisted value fall to the last.
    /// </summary>
    public static string GetMsgColor(byte chatType) {
        if (chatType == (int)SendChatMSG.ChatType.none) {
            return "[dac8a2]";
        } else if (chatType == (int)SendChatMSG.ChatType.World) {
            return "[dac8a2]";
        } else if (chatType == (int)SendChatMSG.ChatType.Guild) {
            return "[1cfcff]";
        } else if (chatType == (int)SendChatMSG.ChatType.Team) {
            return "[10b629]";
        } else if (chatType == (int)SendChatMSG.ChatType.Private) {
            return "[ee0fdc]";
        } else if (chatType == (int)SendChatMSG.ChatType.Scene) {
            return "[ffffff]";
        } else {
            return "[d8090f]";
        }

    }
}

public class SendChatMSG {
    public string msg;
    public byte type;//消息类型:0系统，1综合，2工会，3队伍,4私聊
    public byte contentType;
    public long param;
    public List<long> items;
    public byte[] microInput;
    public byte soundTime;
    public byte vip;
    public string soundUrl;
    public byte hornChannelType;

    /// <summary>
    /// Members without values count up from 0: World 1, Guild 2, Team 3, Private 4, System 5,
    /// Blessings 6; Scene is set to 12. ChatView stores these as ints in SelectChannel.
    /// </summary>
    public enum ChatType {
        none = 0,
        World,
        Guild,
        Team,
        Private,
        System,
        Blessings,
        Scene = 12
    }
}
