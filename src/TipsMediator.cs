/*
 * Routes tips and scrolling chat messages to their views. SHOW_TIPS resolves a tips response to
 * text and config, then runs it through every display type the config lists, reusing one view per
 * group and type. ADD_BBMSG shows a scrolling message at once unless its chat type showed one
 * within 3 seconds; otherwise the message waits in a shared queue. Each BILIBILI_RUN_SECOND, sent
 * by a scrolling view near its end, releases one queued message. TipsModule registers and removes
 * this mediator with the proxy and command.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using UnityEngine;
using com.netease.protobuf;
using NetProtocol;
using PureMVC.Interfaces;
using PrireLin.Logic.Town;
using PrireLin.Managers.Helper;
using PrireLin.Managers;

public class TipsMediator : PureMVC.Patterns.Mediator
{
    private long lastShowBBTime = 0;

    BiliBiliView.positionType lastPosition = BiliBiliView.positionType.none;

    private int lastRandomYPos = 0;

    /// <summary>
    /// Cached config tables, loaded on the first lookup that needs them.
    /// </summary>
    private Config.VipSpeakercfgTbl cfgData = null;
    private Config.BilibiliPosConfigTbl biliCfgData = null;

    /// <summary>
    /// Hides the base NAME. TipsModule removes the mediator by this value.
    /// </summary>
    public static new string NAME = "TipsMediator";
    /// <summary>
    /// Views reused per key from GetKey. A missing or null entry makes the case take a fresh pooled
    /// object.
    /// </summary>
    Dictionary<string, GameObject> tipsObjectDict = new Dictionary<string, GameObject>();



    /// <summary>
    /// The data argument is not used, and the mediator registers under NAME.
    /// </summary>
    public TipsMediator(object data):base(NAME) 
    {
    }

	public override IList<string> ListNotificationInterests()
	{
        List<string> list = new List<string>();
        list.Add(TipsNotes.SHOW_TIPS);
        list.Add(TipsNotes.ADD_BBMSG);
        list.Add(TipsNotes.BILIBILI_RUN_SECOND);
        return list;
	}

	public override void HandleNotification(PureMVC.Interfaces.INotification notification)
	{
        var data = notification;
        TipsManager.TipShowData showData;
        switch (data.Name)
        {
            case TipsNotes.SHOW_TIPS:
                showData = notification.Body as TipsManager.TipShowData;
                OnShowTips(showData);
                break;
            case TipsNotes.BILIBILI_RUN_SECOND:
                // The body sent by BiliBiliView is its chat type, cast here to the enum.
                OnBBMsgRunSecond((BiliBiliView.positionType)notification.Body);
                break;
            case TipsNotes.ADD_BBMSG:
                AddBBMsg((RespChatInfo)notification.Body);
                break;
            default:
               break;
        }
	}

    private void OnBBMsgRunSecond(BiliBiliView.positionType positionType)
    {
        // The argument is ignored. Each notification releases at most one queued message of any
        // type, which shows without checking or refreshing the per-type stamp.
        if (BBMsgQueue.Count > 0)
        {
            RespChatInfo item = BBMsgQueue.Dequeue();
            showBBMsg(item, GetBiliBiliPosData(item.horn_type));
        }
    }

    /// <summary>
    /// One FIFO queue for all chat types.
    /// </summary>
    Queue<RespChatInfo> BBMsgQueue = new Queue<RespChatInfo>();
    List<BiliBiliView> BBMsgViewList = new List<BiliBiliView>();
    /// <summary>
    /// Last show time in local seconds, keyed by the position config's chatType rather than the
    /// message's.
    /// </summary>
    Dictionary<int, long> bilibiliTimeStamp = new Dictionary<int, long>();

    /// <summary>
    /// Rate limit per chatType. The first message of a type shows at once and stamps the time.
    /// Later ones show only when more than 3 seconds have passed since the latest stamp; otherwise they
    /// wait in the shared queue.
    /// </summary>
    private void AddBBMsg(RespChatInfo respChatInfo)
    {
        var posData = GetBiliBiliPosData(respChatInfo.horn_type);

        // A message with no matching or default position row is dropped.
        if (posData != null)
        {
            if (!bilibiliTimeStamp.ContainsKey(posData.chatType))
            {
                bilibiliTimeStamp.Add(posData.chatType, ManagerTemplate<TimeManager>.instance.CurLocalTimeSec());
                showBBMsg(respChatInfo, posData);
            }
            else
            {
                // The stamp is refreshed on each show, so the gap is measured
                // from the latest show.
                if (ManagerTemplate<TimeManager>.instance.CurLocalTimeSec() - bilibiliTimeStamp[posData.chatType] > 3)
                {
                    // The gap must be strictly more than 3. With a stamp of 100, a message at 103
                    // waits, while one at 104 shows and restamps to 104.
                    bilibiliTimeStamp[posData.chatType] = ManagerTemplate<TimeManager>.instance.CurLocalTimeSec();
                    showBBMsg(respChatInfo, posData);
                }
                else
                    BBMsgQueue.Enqueue(respChatInfo);
            }
        }
    }

    private BiliBiliView.positionType GetPositionType()
    {
        if (lastPosition == BiliBiliView.positionType.up)
        {
            lastPosition = BiliBiliView.positionType.middle;
        }
        else if (lastPosition == BiliBiliView.positionType.middle)
        {
            lastPosition = BiliBiliView.positionType.down;
        }
        else if (lastPosition == BiliBiliView.positionType.down)
        {
            lastPosition = BiliBiliView.positionType.up;
        }
        else
        {
            lastPosition = BiliBiliView.positionType.up;
        }
        return lastPosition;
    }

    private void showBBMsg(RespChatInfo respChatInfo, Config.BilibiliPosConfig cfg)
    {
        // Pooled view under the UI layer, started at x 200 with a y inside the position config's
        // range. minPos is parsed from text.
        var go = Pool.Get("UI/Prefab/Common/BiliBili", Scene.Instance.uiLayer);
                go.transform.localPosition = new Vector3(200, GetRandomYPos(int.Parse(cfg.minPos), cfg.maxPos), 0);
        var view = go.GetComponent<BiliBiliView>();
        view.AddMsg(respChatInfo, cfg, GetVipSpeakerData(respChatInfo.vip));
        // The view is kept in BBMsgViewList after it is shown.
        BBMsgViewList.Add(view);
    }

    /// <summary>
    /// Draws up to 10 values in [minPos, maxPos) and takes the first one more than 50 from the
    /// previous pick; if none qualifies, it uses the tenth draw. With a previous y of 120, a draw
    /// of 150 is rejected and 40 is accepted. The pick becomes the new previous value.
    /// </summary>
    private int GetRandomYPos(int minPos, int maxPos)
    {
        var ran = new System.Random();
        var posY = 0;
        for (int i = 0; i < 10; i++)
        {
            posY = ran.Next(minPos, maxPos);
            if (Math.Abs(lastRandomYPos - posY) > 50)
            {
                lastRandomYPos = posY;
                return posY;
            }
        }

        lastRandomYPos = posY;
        return posY;
    }

    private Config.VipSpeakercfg GetVipSpeakerData(byte vip)
    {
        if (cfgData == null)
            cfgData = ManagerTemplate<DataManager>.instance.GetData<Config.VipSpeakercfgTbl>(ResConfig.TPL_VIP_SPEAKER_INFO);

        // First row whose viplv equals the message's VIP level, or null.
        return cfgData.data.Find(e => e.viplv == vip);
    }

    private Config.BilibiliPosConfig GetBiliBiliPosData(int type)
    {
        if (biliCfgData == null)
            biliCfgData = ManagerTemplate<DataManager>.instance.GetData<Config.BilibiliPosConfigTbl>(ResConfig.TPL_BILIBILI_POS_INFO);

        // Horn type is matched against the chatType column. The chatType 0 row is the fallback,
        // and null comes back if neither exists.
        var data = biliCfgData.data.Find(e => e.chatType == type);
        if (data == null)
            data = biliCfgData.data.Find(e => e.chatType == 0);

        return data;
    }

    /// <summary>
    /// Expands #u, #v, #p, #i or #s followed by one digit, which is a 1-based index, so #p2 becomes
    /// the second player. Only indices 1 to 9 exist, and #p12 expands #p1 and keeps the 2. Players,
    /// items and scenes come from the chat info with chat formatting, and an index past the array's
    /// end gives an empty string. Team entries, view texts and their links come from the tips
    /// response.
    /// </summary>
    public static string ExtendChatText(string text, RespChatInfo resp, TipsResp tipsResp, List<Config.UiUrl> urlList)
    {
        text = Regex.Replace(text, @"#u\d", delegate(Match match) {
            var id = int.Parse(match.Groups[0].Value.Substring(2));
            return TipsUtil.GetTeam2Tips(tipsResp.team2_list[id-1]);
        });

        text = Regex.Replace(text, @"#v\d", delegate(Match match)
        {
            var id = int.Parse(match.Groups[0].Value.Substring(2));
            return TipsUtil.GetUIViewTips(tipsResp.text_list[id - 1], urlList[id - 1]);
        });

        text = Regex.Replace(text, @"#p\d", delegate(Match match)
        {
            var id = int.Parse(match.Groups[0].Value.Substring(2));
            if (resp.player_list.Length < id) return string.Empty;
            var resp2 = resp.player_list[id - 1];
            return TipsUtil.GetPlayerChat(resp2);
        });

        text = Regex.Replace(text, @"#i\d", delegate(Match match)
        {
            var id = int.Parse(match.Groups[0].Value.Substring(2));
            if (resp.item_infos.Length < id) return string.Empty;
            return TipsUtil.GetItemChat(resp.item_infos[id - 1]);
        });

        text = Regex.Replace(text, @"#s\d", delegate(Match match)
        {
            var id = int.Parse(match.Groups[0].Value.Substring(2));
            if (resp.scene_list.Length < id) return string.Empty;
            return TipsUtil.GetSceneChat(resp.scene_list[id - 1]);
        });

        return text;
    }

    /// <summary>
    /// Same placeholder rules as ExtendChatText, but every list comes from the tips response and
    /// uses the tips formatters.
    /// </summary>
    private string ExtendTipsText(string text, TipsResp resp, List<Config.UiUrl> urlList) {
        text = Regex.Replace(text, @"#u\d", delegate(Match match) {
            var id = int.Parse(match.Groups[0].Value.Substring(2));
            return TipsUtil.GetTeam2Tips(resp.team2_list[id - 1]);
        });

        text = Regex.Replace(text, @"#v\d", delegate(Match match)
        {
            var id = int.Parse(match.Groups[0].Value.Substring(2));
            return TipsUtil.GetUIViewTips(resp.text_list[id - 1], urlList[id - 1]);
        });

        text = Regex.Replace(text, @"#p\d", delegate(Match match)
        {
            var id = int.Parse(match.Groups[0].Value.Substring(2));
            if (resp.player_list.Length < id) return string.Empty;
            return TipsUtil.GetPlayerTips(resp.player_list[id -1]);
        });

        text = Regex.Replace(text, @"#i\d", delegate(Match match)
        {
            var id = int.Parse(match.Groups[0].Value.Substring(2));
            if (resp.item_infos.Length < id) return string.Empty;
            return TipsUtil.GetItemTips(resp.item_infos[id-1]);
        });

        text = Regex.Replace(text, @"#s\d", delegate(Match match)
        {
            var id = int.Parse(match.Groups[0].Value.Substring(2));
            if (resp.scene_list.Length < id) return string.Empty;
            return TipsUtil.GetSceneTips(resp.scene_list[id-1]);
        });
        
        return text;
    }

    /// <summary>
    /// Shows one tips text in one display style. Types 1 to 3 reuse the view stored under the
    /// group-and-type key. Type 4 does nothing, 5 hands the text to the town, and 6 posts it to
    /// chat as a built message.
    /// </summary>
    void OnShowTips(string group, int tipsType, string text, Config.TipsData data, TipsResp resp)
    {
        var key = GetKey(group, tipsType);
        GameObject go;
        TipsView tipsView;
        Mareen mareen;
        TipsGetItem2 getItem;
        switch(tipsType)
        {
            case 1:
                if (!tipsObjectDict.ContainsKey(key) || tipsObjectDict[key] == null) 
                    go = Pool.Get("UI/Prefab/Common/Tip", Scene.Instance.uiLayer);
                else
                    go = tipsObjectDict[key];
                tipsView = go.GetComponent<TipsView>();
                // Floating tip, placed at (0, -180) each time and replayed with the new text.
                go.transform.localPosition = new Vector3(0, -180, 0);
                tipsView.txtTips.text = ExtendTipsText(text, resp, data.tipsFunc);
                tipsView.PlayTips();
                tipsObjectDict[key] = go;
                break;
            case 2:
                // A banner that finished its queue went back to the pool (parked inactive): take one anew.
                if (!tipsObjectDict.ContainsKey(key) || tipsObjectDict[key] == null || !tipsObjectDict[key].activeSelf) 
                {
                    go = Pool.Get("UI/Prefab/Common/Mareen", Scene.Instance.uiLayer);
                    go.transform.localPosition = new Vector3(20, 210, 0);
                }
                else
                    go = tipsObjectDict[key];
                mareen = go.GetComponent<Mareen>();
                // Blessing is offered only for tips id 3907 and aimed at the first listed player.
                // Without one it passes 0, which IsShowBlessing rejects.
                mareen.AddMsg(ExtendTipsText(text, resp, data.tipsFunc), data.tipsId == 3907, resp.player_list.Length > 0 ? resp.player_list[0].id : 0);
                tipsObjectDict[key] = go;
                break;
            case 3:
                if (!tipsObjectDict.ContainsKey(key) || tipsObjectDict[key] == null) 
                {
                    go = Pool.Get("UI/Prefab/Common/GetItemTip2", Scene.Instance.uiLayer);
                    // Stacked item list at (200, -70).
                    go.transform.localPosition = new Vector3(200, -70, 0);
                } else
                    go = tipsObjectDict[key];
                getItem = go.GetComponent<TipsGetItem2>();
                getItem.AddMsg(ExtendTipsText(text, resp, data.tipsFunc));
                tipsObjectDict[key] = go;
                break;
            case 4:
                break;
            case 5:
                SendNotification("TOWN_SHOW_ENDLESS_TIPS", ExtendTipsText(text, resp, data.tipsFunc));
                break;
            case 6:
                var chatResp = new ChatResp();
                var chatInfo = new RespChatInfo();
                // The lists are filled first because ExtendChatText reads players, items and
                // scenes from chatInfo.
                FillChatInfo(chatInfo, text, data, resp);
                chatInfo.content = ExtendChatText(text, chatInfo, resp, data.tipsFunc);
                chatResp.resp_chat_info = chatInfo;
                // Overrides the chat type FillChatInfo set: 5 in general, or 6 for tips id 3907.
                chatInfo.chat_type = 5;
                if (data.tipsId == 3907)
                    chatInfo.chat_type = 6;
                chatInfo.time = ManagerTemplate<TimeManager>.instance.CurServerTime();
                EventManager.instance.DispatchEvent(EventManager.instance, TipsNotes.CHAT_TIPS, chatResp);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Blanks the sender fields and sets content type 2. The array fields point at the response's
    /// arrays, not copies.
    /// </summary>
    private void FillChatInfo(RespChatInfo chatInfo, string text, Config.TipsData data, TipsResp resp)
    {
        chatInfo.chat_type = (byte)data.chatType;
        chatInfo.chat_param = 0;
        chatInfo.content_type = 2;
        chatInfo.content = text;
        chatInfo.sound_length = 0;
        chatInfo.sound_url = "";
        chatInfo.talk_player_id = 0;
        chatInfo.talk_player_name = "";
        chatInfo.talk_player_sex = 0;
        chatInfo.to_player_name = "";
        chatInfo.to_vip = 0;
        chatInfo.time = 0;
        chatInfo.vip = 0;
        chatInfo.item_infos = resp.item_infos;
        chatInfo.scene_list = resp.scene_list;
        chatInfo.player_list = resp.player_list;
    }

    void OnShowTips(TipsManager.TipShowData showData)
    {
        var resp = showData.Data;
        var data = TipsManager.instance.GetData(resp.tips_id);
        var text = string.Empty;
        // An unknown tips id shows fixed text with the id in brackets, using config row 1 for its
        // display types.
        if (data == null)
        {
            text = "没有提示ID[" + resp.tips_id + "]";
            data = TipsManager.instance.GetData(1);
        }
        else
        {
            text = get_text(resp.tips_id, resp);
        }
        // Every display type listed in the config runs with the same text, so one response can
        // appear in several places.
        data.tipsType.ForEach(delegate(int e) {
            OnShowTips(showData.Group, e, text, data, resp);
        });
    }

    string TempText(string text, TipsResp resp)
    {
        text = "#p1asfdsd #s1 #i1asdfassf #p2 #s2 #i2";
        var item1 = new ItemSnapshot();
        var item2 = new ItemSnapshot();
        item1.item_type_id = 201001;
        item2.item_type_id = 201008;
        var player1 = new PlayerSnapshot();
        var player2 = new PlayerSnapshot();
        player1.name = "无敌1";
        player2.name = "无敌2";
        resp.item_infos = new ItemSnapshot[] { item1, item2 };
        resp.player_list = new PlayerSnapshot[] { player1, player2 };
        resp.scene_list = new int[] { 1010001, 1010002 };
        return text;
    }

    /// <summary>
    /// Group A and type 2 give the key A_2.
    /// </summary>
    string GetKey(string group, int tipsType)
    {
        return group + "_" + tipsType;
    }

    /// <summary>
    /// Maps the tips id to a string id and passes the response's text list with it.
    /// </summary>
    string get_text(int tipsID, TipsResp resp)
    {
        return OTManager.instance.GetOT(TipsManager.GetTipsStrID(tipsID), resp.text_list);
    }

    public override void OnRegister()
    {
        
    }

    public override void OnRemove()
    {

    }

    
}

/// <summary>
/// _Start registers the proxy, mediator and command, and _Dispose removes each by its name.
/// </summary>
public class TipsModule : BaseModule
{


    public TipsModule():base(null)
    {

    }

    protected override void _Start()
    {
        facade.RegisterProxy(new TipsProxy());
        facade.RegisterMediator(new TipsMediator(_data));
        facade.RegisterCommand(TipsCommand.NAME, typeof(TipsCommand));
    }

    protected override void _Dispose()
    {
        facade.RemoveProxy(TipsProxy.NAME);
        facade.RemoveMediator(TipsMediator.NAME);
        facade.RemoveCommand(TipsCommand.NAME);
    }
}
