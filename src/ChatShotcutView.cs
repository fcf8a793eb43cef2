/*
 * Shows the three latest chat messages in a compact ticker and opens the full message panel when
 * the chat button is clicked. The three ShotcutMsgItem slots are reused in rotation: each AddMsg
 * fills the oldest slot, moves it to the bottom position and shifts the others up one step. Before
 * a slot is reused its pooled children are recycled. One frame later its labels are clipped to a
 * width limit.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using NetProtocol;
using PureMVC.Patterns;

public class ChatShotcutView : MonoBehaviour
{
    public UIButton btnChat;

    public ShotcutMsgItem Txt1;
    public ShotcutMsgItem Txt2;
    public ShotcutMsgItem Txt3;

    public GameObject chatBackground;

    /// <summary>
    /// Starting local positions of the three slots, recorded once in Init; GetLabel moves the slots
    /// among them.
    /// </summary>
    Vector3 pos1;
    Vector3 pos2;
    Vector3 pos3;
    /// <summary>
    /// Count of messages added so far; GetLabel uses index % 3 to pick the slot and the layout.
    /// </summary>
    int index = 0;

    long lastAddTime = 0;

    bool IsInit = false;

    private ShotcutMsgItem txtLabel;

    void Start()
    {
        if (!IsInit)
        {
            Init();
        }

        Pool.GetComponent<UIEventListener>(btnChat).onClick = OnClickbtnChat;
    }

    void OnClickbtnChat(GameObject go)
    {

        Facade.Instance.SendNotification("SHOW_MSG_PANEL");
    }



    /// <summary>
    /// Guarded by IsInit, so Start and outside callers can both invoke it safely. It replays up to
    /// the last three messages of the all-channels list, oldest first, so the newest ends in the
    /// bottom slot. With two stored messages only the last two are added.
    /// </summary>
    public void Init()
    {
        if (IsInit)
            return;

        IsInit = true;
        pos1 = Txt1.transform.localPosition;
        pos2 = Txt2.transform.localPosition;
        pos3 = Txt3.transform.localPosition;


        List<ChatData> lsChats = Proxy.GetChatListByType((byte)CHAT_TYPE.CHAT_ALL);
        if (lsChats != null)
        {
            if (lsChats.Count > 2)
            {
                AddMsg(lsChats[lsChats.Count - 3]);
            }
            if (lsChats.Count > 1)
            {
                AddMsg(lsChats[lsChats.Count - 2]);
            }
            if (lsChats.Count > 0)
            {
                AddMsg(lsChats[lsChats.Count - 1]);  
            }
        }
    }

    /// <summary>
    /// The index is incremented before GetLabel, so the first message uses slot 1. Voice buttons
    /// are resized for the ticker, which also disables their playback.
    /// </summary>
    public void AddMsg(ChatData data)
    {
        lastAddTime = TimeManager.instance.CurServerTimeSec();

        index++;
        txtLabel = GetLabel();
        ResetLabel(txtLabel);
        txtLabel.AddMsg(data.ChatInfo);
        MicroSpeaker[] soundBtns =  txtLabel.GetComponentsInChildren<MicroSpeaker>();
        foreach (MicroSpeaker msc in soundBtns)
        {
            if (msc != null)
            { 
                msc.Resize();
            }
        }
        StartCoroutine(ResetSize(txtLabel, soundBtns.Length));
    }

    /// <summary>
    /// Waits one frame so the new labels have their widths before measuring. The limit is 750 plus
    /// 200 for each voice button. With one button the limit is 950, so a label at x 800 with width
    /// 300 reaches 1100 and is clamped to width 150. A label starting past the limit gets width 0.
    /// </summary>
    private IEnumerator ResetSize(ShotcutMsgItem txtLabel, int soundBtnsLen)
    {
        yield return 0;

        UILabel[] Labels = txtLabel.GetComponentsInChildren<UILabel>();
        foreach (UILabel label in Labels)
        {

            if (label != null)
            {
                int limitWidth = 750 + soundBtnsLen * 200;

                Vector3 newPos = label.transform.localPosition;

                float curMaxRight = newPos.x + label.width;
                if (curMaxRight > limitWidth)
                {
                    label.overflowMethod = UILabel.Overflow.ClampContent;
                    float delt = limitWidth - label.transform.localPosition.x;
                    if (delt > 0)
                    {
                        label.width = (int)delt;
                    }
                    else
                    {
                        label.width = 0;
                    }
                }
            }
        }
        txtLabel.TableContent.Reposition();
    }

    /// <summary>
    /// Returns the slot's VIP icons, labels, voice buttons and sprites to the pool before it is
    /// filled again. VIP icons are recycled first with their own key, before the generic sprite
    /// pass.
    /// </summary>
    private void ResetLabel(ShotcutMsgItem txtLabel)
    {
        VipIconView[] vipIcons  =   txtLabel.GetComponentsInChildren<VipIconView>();
        foreach (VipIconView vipic in vipIcons)
        {
            if (vipic != null)
            {
                Pool.Recycle(vipic.gameObject, "VIP");
            }
        }


        UILabel[] txtItems = txtLabel.GetComponentsInChildren<UILabel>();
        foreach (UILabel l in txtItems)
        {
            if (l != null)
            {
                Pool.Recycle(l.gameObject);
            }
        }

        MicroSpeaker[] soundBtns =  txtLabel.GetComponentsInChildren<MicroSpeaker>();
        foreach (MicroSpeaker msc in soundBtns)
        {
            if (msc != null)
            {
                Pool.Recycle(msc.gameObject);
            }
        }

        UISprite[] childs = txtLabel.GetComponentsInChildren<UISprite>();
        foreach (UISprite item in childs)
        {
            if (item != null)
            {
                Pool.Recycle(item.gameObject);
            }
        }
    }


    /// <summary>
    /// Whichever slot is chosen goes to pos3 and the other two take pos1 and pos2 in order. Index 1
    /// fills Txt3 in its own place. Index 2 fills Txt1 and moves it to pos3 while Txt2 and Txt3
    /// move up. Index 3 fills Txt2, and the cycle then repeats.
    /// </summary>
    private ShotcutMsgItem GetLabel()
    {
        ShotcutMsgItem txtLabel = null;
        int slot = index % 3;
        if (slot == 1)
        {
            txtLabel = Txt3;
            Txt1.transform.localPosition = pos1;
            Txt2.transform.localPosition = pos2;
            Txt3.transform.localPosition = pos3;

        }
        else if (slot == 2)
        {
            txtLabel = Txt1;
            Txt2.transform.localPosition = pos1;
            Txt3.transform.localPosition = pos2;
            Txt1.transform.localPosition = pos3;
        }
        else if (slot == 0)
        {
            txtLabel = Txt2;
            Txt3.transform.localPosition = pos1;
            Txt1.transform.localPosition = pos2;
            Txt2.transform.localPosition = pos3;
        }

        return txtLabel;
    }


    public ChatProxy Proxy
    {
        get
        {

            return Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
        }
    }

}
