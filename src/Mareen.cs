/*
 * Plays queued banner messages one at a time, scrolling each text left past the background, and
 * can offer a blessing button aimed at the message's player. The current message stays at the head
 * of the queue until its tween finishes. The object goes back to the pool once the queue is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class Mareen : MonoBehaviour
{
    public UILabel textLabel;

    public TweenPosition tweenPosition;

    public UIPlayTween playerTween;

    public UISprite bg;

    public UIButton btnBlessing;

    private bool isPlaying = false;

    private Vector3 originPos;

    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnBlessing).onClick = OnClickBlessing; 
    }

    /// <summary>
    /// Hides the button so each message can be blessed once, then sends the social command for that
    /// message's player.
    /// </summary>
    void OnClickBlessing(GameObject go)
    {
        go.gameObject.SetActive(false);
        if (IsShowBlessing())
        {
            PureMVC.Patterns.Facade.Instance.SendNotification(Social_NewCommand.NAME, curMareenData.playerId, "_SOCIAL_BLESSING");
        }
    }

    /// <summary>
    /// Blessing needs the flag, a positive player id and a player other than the local one.
    /// </summary>
    bool IsShowBlessing()
    {
        if (curMareenData == null) return false;
        return curMareenData.isBlessing && curMareenData.playerId > 0 && curMareenData.playerId != PlayerManager.me.id;
    }

    Queue<MareenData> msgQueue = new Queue<MareenData>();


    internal void AddMsg(string text, bool isBlessing, long playerId)
    {
        var data = new MareenData();
        data.msg = text;
        data.isBlessing = isBlessing;
        data.playerId = playerId;
        msgQueue.Enqueue(data);
        if (!isPlaying)
            Play();
    }

    MareenData curMareenData = null;

    private void Play()
    {
        isPlaying = true;
        // Uses Peek, not Dequeue, because OnTweenFinish removes the head after it has played.
        curMareenData = msgQueue.Peek();
        textLabel.text = curMareenData.msg;
        btnBlessing.gameObject.SetActive(IsShowBlessing());
        Invoke("OnPlay", 0.5f);
    }

    private void OnPlay()
    {
        originPos = textLabel.transform.localPosition;
        // Travel is background width plus label width plus 100, so widths of 600 and 300 move the
        // text 1000 units left.
        tweenPosition.to = new Vector3(originPos.x - (bg.width + textLabel.width + 100), originPos.y, originPos.z);
        playerTween.Play(true);
    }

    public void OnTweenFinish()
    {
        isPlaying = false;
        // Restores the position so the next message starts from the same place.
        textLabel.transform.localPosition = originPos;
        if (msgQueue.Count > 0 && msgQueue.Peek() != null)
        { 
            msgQueue.Dequeue();
        }
           
        if (msgQueue.Count == 0)
        {
            Pool.Recycle(gameObject, false);
            return;
        }
        else
            Play();
    }
}
