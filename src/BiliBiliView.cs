/*
 * Scrolls one chat message across the screen. AddMsg picks color tags from the VIP speaker and
 * position configs, builds the header and body through the base item, scales the table by font
 * size, and sets scroll distance and speed before starting the tween. Near the end of its run it
 * notifies the mediator so a queued message may start, and when the tween ends it returns to the
 * pool. Messages at VIP level 10 cycle their body color while scrolling.
 */
using System;
using PrireLin.Logic.Friend;
using PrireLin.Managers;
using NetProtocol;
using UnityEngine;

public class BiliBiliView : BaseMsgItem
{
    public UITable ContentTable;

    public TweenPosition tweenPosition;

    public UIPlayTween playerTween;

    public enum positionType
    {
        none,
        up,
        middle,
        down
    }

    /// <summary>
    /// Chat type of the message. It is sent with the near-end notification and returned by posType.
    /// </summary>
    private int cType;

    private long sTime;
    public void AddMsg(RespChatInfo data, Config.BilibiliPosConfig posData, Config.VipSpeakercfg cfgData)
    {
        vipCfgData = cfgData;
        cType = data.chat_type;
        sTime = ManagerTemplate<TimeManager>.instance.CurServerTime();
        SetData(data);
        HeaderColor = "[" + cfgData.headerColor + "]";
        ContentColor = "[" + cfgData.contentColor[0] + "]";
        var typeintroduce = string.Empty;
        var contentColor = string.Empty;
        // For horn types above 1, a non-empty position color other than the literal "null"
        // overrides every color. Otherwise horn type 12 falls back to white.
        if (data.horn_type > 1)
        {
            if (posData.contentColor != "null" && posData.contentColor != string.Empty)
            {
                HeaderColor = posData.contentColor;
                ContentColor = posData.contentColor;
                contentColor = posData.contentColor;
            }
            else if (data.horn_type == 12)
            {
                HeaderColor = "[ffffff]";
                ContentColor = "[ffffff]";
                contentColor = "[ffffff]";
            }
            typeintroduce = OTManager.Get("chat_msg_head_type" + data.horn_type);
        }

        // Position chatType 2 sets a cyan body color after the horn rules, so it wins over them.
        if (posData.chatType == 2)
        {
            ContentColor = "[1cfcff]";
            contentColor = "[1cfcff]";
        }

        CreateHeader(typeintroduce, contentColor);
        CreateHCSpace();
        CreateContent(false, true);
        // Font size is relative to 24, so a size of 30 scales the table by 1.25.
        ContentTable.gameObject.transform.localScale = Vector3.one * (cfgData.fontSize / 24f);
        var microSpeakerArr = ContentTable.GetComponentsInChildren<MicroSpeaker>();
        foreach (var item in microSpeakerArr)
        {
            if (item != null)
                item.Resize(false);
        }

        ContentTable.Reposition();

        // A 400-wide table gives 420, so the view moves 1770 units left over cfgData.speed
        // seconds.
        var boundsSize = NGUIMath.CalculateRelativeWidgetBounds(ContentTable.transform).size.x + 20;
        tweenPosition.to = tweenPosition.transform.localPosition + Vector3.left * (boundsSize + 1350);
        tweenPosition.duration = cfgData.speed;

        playerTween.Play(true);
        InvokeRepeating("SecondNotice", 1f, 1f);
        // Horn types 2 and 4 never get the color cycle, even at VIP 10.
        if (data.vip == 10)
        {
            if (data.horn_type != 4 && data.horn_type != 2)
                InvokeRepeating("UpdateContentColor", 0.5f, 0.5f);
            else
                CancelInvoke("UpdateContentColor");
        }
    }

    int colorIndex = 1;
    private Config.VipSpeakercfg vipCfgData;
    private string strHeader;
    private string strContent;
    /// <summary>
    /// Replaces the current body color tag with the next configured one in every child label, then
    /// stores it so the next tick can find it. colorIndex starts at 1, so with three colors the
    /// ticks use indices 1, 2, 0, 1 and so on.
    /// </summary>
    private void UpdateContentColor()
    {
        var index = colorIndex++ % vipCfgData.contentColor.Count;
        var lbls = GetComponentsInChildren<UILabel>();
        var contentColor = "[" + vipCfgData.contentColor[index] + "]";
        foreach (var lbl in lbls)
        {
            lbl.text = lbl.text.Replace(ContentColor, contentColor);
        }
        ContentColor = contentColor;
    }

    void GetImgHeader(UILabel uILabel, RespChatInfo chatItem)
    {
        if (chatItem.vip > 0)
        {
            var vipIconObj = Pool.Get("VIP", "UI/Prefab/Chat/VIP", uILabel.transform);
            vipIconObj.GetComponent<VipIconView>().setVipLV(chatItem.vip);
            vipIconObj.transform.localPosition = new Vector3(10, 0, 0);
            uILabel.text += chatItem.vip <= 9 ? "      " : "        ";
        }

        uILabel.text += chatItem.talk_player_name;

        var sexIcon = Pool.Get("UI/Prefab/Chat/ChatSex", uILabel.transform).GetComponent<UISprite>();
        var bSex = chatItem.talk_player_sex == 1 ? true : false;
        sexIcon.spriteName = !bSex ? "LT_BT_32" : "LT_BT_31";
        sexIcon.SetDimensions(!bSex ? 22 : 28, !bSex ? 32 : 28);
        var labelWidth = NGUIMath.CalculateRelativeWidgetBounds(uILabel.transform).size.x;
        sexIcon.transform.localPosition = new Vector3(labelWidth, 0, 0);

        uILabel.text += "   ";
    }

    private void SecondNotice()
    {
        // Fires once. When the tween's x is within 500 of its target, it releases the next queued
        // message and cancels this repeat.
        if (Mathf.Abs(tweenPosition.value.x - tweenPosition.to.x) < 500)
        {
            PureMVC.Patterns.Facade.Instance.SendNotification(TipsNotes.BILIBILI_RUN_SECOND, cType);
            CancelInvoke("SecondNotice");
        }
    }

    public void OnTweenFinish()
    {
        // Stops the color repeat so a reused view does not carry it into its next AddMsg.
        CancelInvoke("UpdateContentColor");
        Pool.Recycle(gameObject, false);
    }

    /// <summary>
    /// Server time captured in AddMsg.
    /// </summary>
    public long StartTime()
    {
        return sTime;
    }

    /// <summary>
    /// Returns the chat type stored by AddMsg.
    /// </summary>
    public int posType()
    {
        return cType;
    }
}
