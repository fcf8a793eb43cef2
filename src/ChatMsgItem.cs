/*
 * Shows one full message row in the chat panel, adding a time label, a player-info button, an
 * optional blessing button and an alternating background mask. SetData builds the whole row;
 * UpdateData only refreshes the voice button and time on a row that already exists.
 */
using UnityEngine;
using NetProtocol;
using PureMVC.Patterns;

public class ChatMsgItem : BaseMsgItem
{
    public UILabel txtTime;
    public UIButton btnCheckPlayer;
    
    public GameObject mask;

    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnCheckPlayer).onClick = OnClickbtnCheckPlayer;
    }

    /// <summary>
    /// For a message from someone else, opens the sender's info. For a private message the local
    /// player sent, it opens the recipient's info instead; the local player's own public messages
    /// do nothing.
    /// </summary>
    void OnClickbtnCheckPlayer(GameObject go)
    {
        if (mChatInfo != null)
        {
            if (mChatInfo.talk_player_id != PlayerManager.me.id)
            { 
                PlayerManager.instance.ReqOtherPlayerInfo(mChatInfo.talk_player_id);
            }
            else if(mChatInfo.chat_type == (byte)CHAT_TYPE.CHAT_PERSONAL)
            {
                PlayerManager.instance.ReqOtherPlayerInfo(mChatInfo.to_player_id);
            }
        }

    }

    public void SetData(RespChatInfo chatInfo)
    {
        base.SetData(chatInfo);
        CreateHeader(null, string.Empty);
        // Content is built with URL clicks enabled, so text labels get active colliders.
        CreateContent(true);
        txtTime.text = TimeManager.GetDate(chatInfo.time);

        // A system message naming another player as the first entry of player_list gets a
        // half-size blessing button. The button's GameObject name stores that player's id for
        // OnClickBlessing to read back.
        if (chatInfo.chat_type == (byte)CHAT_TYPE.CHAT_SYSTEM && chatInfo.player_list != null && chatInfo.player_list.Length > 0 && chatInfo.player_list[0].id != PlayerManager.me.id)
        {
            GameObject go = Pool.Get("UI/Prefab/Chat/BtnBlessing", TableContent.transform);
            go.name = chatInfo.player_list[0].id.ToString();
            go.transform.localScale = Vector3.one*0.5f;
            Pool.GetComponent<UIEventListener>(go).onClick = OnClickBlessing;
            TableContent.Reposition();
        }
    }

    void OnClickBlessing(GameObject go)
    {
        // Hides the button so a blessing is sent once per row, then sends the id parsed from the
        // button name.
        go.gameObject.SetActive(false);


        Facade.Instance.SendNotification(Social_NewCommand.NAME,long.Parse(go.name), "_SOCIAL_BLESSING");
    }

    /// <summary>
    /// Resets childIndex and the stored message but creates no parts. Only an existing MicroSpeaker
    /// child is given the new sound data, so the row must already have been built by SetData.
    /// </summary>
    public void UpdateData(RespChatInfo chatInfo)
    {
        base.SetData(chatInfo);
        MicroSpeaker xxx = GetComponentInChildren<MicroSpeaker>();

        DaltaVo.LogError("UpdateData  speaker: "+xxx);

        DaltaVo.LogError("UpdateData  chatInfo.sound_url: "+chatInfo.sound_url);

        if (xxx != null)
        {
            xxx.SetData(chatInfo.sound_url, chatInfo.sound_length,chatInfo.content);
        }
        txtTime.text = TimeManager.GetDate(chatInfo.time);
    }

    /// <summary>
    /// n must parse as an int; even numbers show the mask, which gives alternating rows.
    /// </summary>
    public void SetName( string n)
    {
        name = n;
        mask.SetActive(int.Parse(n) % 2 == 0);
    }
}
