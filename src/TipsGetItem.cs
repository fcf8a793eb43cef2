/*
 * Scrolls a fixed list of label lines upward, with each new message entering at the fourth label.
 * A one-second loop starts queued messages. After two idle seconds with three or fewer live
 * messages, it queues a blank filler that pushes old lines out. When no real messages remain, it
 * recycles itself. Live counts are static on ShowMessage and so are shared by every instance.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class TipsGetItem : MonoBehaviour
{
    public UIPlayTween playTween;
    public UIGrid grid;

    public List<UILabel> labelList;

    private List<ShowMessage> msgList;
    private bool isPlaying = false;
    Queue<ShowMessage> msgQueue = new Queue<ShowMessage>();

	void Start () {
        InvokeRepeating("Loop", 0, 1f);
	}
	
	private void Loop()
    {
        if (isPlaying) return;
        if (ShowMessage.ValidMessageLen == 0)
        {
            // The filler count is cleared before recycling, and Init sets the valid count again.
            ShowMessage.InValidMessageLen = 0;
            ShowMessage.ValidMessageLen = 0;
            Pool.Recycle(gameObject, false);
        }
        else
        {
            Invoke("Play", 0.5f);
            if (GetNow() - ShowMessage.LastTime > 2 && ShowMessage.ValidMessageLen <= 3)
            {
                AddMsg("", false);
            }
        }
    }

    public void OnTweenFinish()
    {
        grid.transform.localPosition = new Vector3(0, 0, 0);
        // The line scrolling off leaves the counters before every slot shifts up by one.
        msgList[0].Destroy();
        for (int i = 0; i < labelList.Count - 1; i++)
        {
            labelList[i].text = labelList[i + 1].text;
            msgList[i] = msgList[i + 1];
        }
        isPlaying = false;
    }

    public void AddMsg(string msg, bool validMessage = true)
    {
        msgQueue.Enqueue(new ShowMessage(msg, validMessage));
    }

    class ShowMessage
    {
        /// <summary>
        /// Creating and destroying messages moves these counts. LastTime is the Unix-seconds
        /// creation time of the newest message, fillers included.
        /// </summary>
        static public int InValidMessageLen = 0;
        static public int ValidMessageLen = 0;
        static public long LastTime = 0;

        public string Message;
        bool validMessage = false;
        public ShowMessage(string msg, bool validMessage)
        {
            this.Message = msg;
            LastTime = GetNow();
            if (validMessage)
            {
                ValidMessageLen++;
            }
            else 
            {
                InValidMessageLen++;
            }
            this.validMessage = validMessage;

        }

        public void Destroy()
        {
            if (validMessage)
            {
                ValidMessageLen--;
            }
            else
            {
                InValidMessageLen--;
            }
        }
    }

    private void Play()
    {
        if (msgQueue.Count == 0) return;
        isPlaying = true;
        var data = msgQueue.Dequeue();
        // Slot 3 is the entry line, so labelList needs at least four labels and Init must have
        // run.
        labelList[3].text = data.Message;
        msgList[3] = data; 
        playTween.Play(true);
    }

    private static long GetNow()
    {
        return System.Convert.ToInt64((System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
    }

    internal void Init()
    {
        if (msgList != null) return;
        msgList = new List<ShowMessage>();
        for (int i = 0; i < labelList.Count; i++)
        {
            msgList.Add(new ShowMessage(string.Empty, true));
        }
        // Each placeholder raised the valid count, so the count is set to 3 instead.
        ShowMessage.ValidMessageLen = 3;
    }
}
