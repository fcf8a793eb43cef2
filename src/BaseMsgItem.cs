/*
 * Builds the visual parts of one chat message under two NGUI tables: a header with channel, icons,
 * name and sex, and a content area with text, emoticons or a voice button. SetData must be called
 * first because it stores the message and resets the shared childIndex counter. CreateHeader and
 * CreateContent then draw from Pool and number each part by pre-incrementing that counter, so
 * parts from both tables share one running sequence. Subclasses decide which of these steps to run
 * and in what order.
 */
using UnityEngine;
using NetProtocol;
using System.Collections.Generic;
using PrireLin.Managers;

public class BaseMsgItem : MonoBehaviour
{

    public UITable TableHeader;
    public UITable TableContent;

    /// <summary>
    /// Message being drawn, set by SetData and read by every Create method; the header and content
    /// builders assume it is non-null.
    /// </summary>
    protected RespChatInfo mChatInfo;
    /// <summary>
    /// Running part number shared by header and content parts; each Create call passes
    /// ++childIndex, so the first part after SetData is 1.
    /// </summary>
    private int childIndex = 0;
    protected UISprite sexView;
    public string HeaderColor = "[f8f400]";
    public string ContentColor = string.Empty;


    /// <summary>
    /// Two-letter emoticon codes recognised after an '@' in message text; each code is also used
    /// directly as the face sprite name.
    /// </summary>
    private static List<string> faceNameArr = new List<string>(new string[] {"fd", "ym", "bs", "dx", "yh", "sx", "sk", "ai", "se", "jj", "gg", "kn", "zc", "nb", "wx", "lh","hx","yx"});

    public void SetData(RespChatInfo chatInfo)
    {
        childIndex = 0;
        mChatInfo = chatInfo;
    }

    /// <summary>
    /// Adds a " : " label to the header in HeaderColor, taking the next part number.
    /// </summary>
    protected void CreateHCSpace()
    {
        CreateTxtLabel(" : ", TableHeader.transform, HeaderColor, ++childIndex, false);

    }

    /// <summary>
    /// A null channelStr looks the channel name up through GetChannelString, while an empty string
    /// suppresses the channel label. An empty headerColor falls back to the per-chat-type color.
    /// Public channel types show card and VIP icons, the name and a sex icon, and a sender named
    /// "system" is shown as the fixed label with no sex icon. Private messages read "recipient 说"
    /// when sent by the local player and "sender 对您说" otherwise; no header parts are added for
    /// other chat types.
    /// </summary>
    protected void CreateHeader(string channelStr = null, string headerColor = "")
    {
        string channelString = channelStr != null ? channelStr : GetChannelString();
        if (!string.IsNullOrEmpty(channelString))
        {
            CreateTxtLabel(channelString, TableHeader.transform, headerColor!=string.Empty?headerColor:ChatView.GetMsgColor(mChatInfo.chat_type), ++childIndex, false);
        }
        if (mChatInfo.chat_type == (byte)CHAT_TYPE.CHAT_WORLD || mChatInfo.chat_type == (byte)CHAT_TYPE.CHAT_SOCIAIT|| mChatInfo.chat_type==(byte)CHAT_TYPE.CHAT_TEAM || mChatInfo.chat_type==(byte)CHAT_TYPE.CHAT_PARTY || mChatInfo.chat_type==(byte)CHAT_TYPE.CHAT_GUILD)
        {
            //充值VIP
            if (mChatInfo.charge_card_type > 0)
            {
                CreateCardIcon(mChatInfo.charge_card_type, TableHeader.transform, ++childIndex);
            }
            if (mChatInfo.vip > 0)
            {
                CreateVipIcon(mChatInfo.vip, TableHeader.transform, ++childIndex);
            }

            bool isSys  = mChatInfo.talk_player_name == "system";
            CreateTxtLabel(isSys?"系统提示": mChatInfo.talk_player_name, TableHeader.transform, HeaderColor, ++childIndex, false);
            if(!isSys)
                CreateSexIcon(mChatInfo.talk_player_sex, TableHeader.transform, ++childIndex);
        }
        else if (mChatInfo.chat_type == (byte)CHAT_TYPE.CHAT_PERSONAL)
        {
            // For a message the local player sent, the recipient's VIP level and name are shown,
            // but the card icon still uses this message's charge_card_type.
            if (mChatInfo.talk_player_id == PlayerManager.me.id)
            {
                if (mChatInfo.charge_card_type > 0)
                {
                    CreateCardIcon(mChatInfo.charge_card_type, TableHeader.transform, ++childIndex);
                }
                if (mChatInfo.to_vip > 0)
                {
                    CreateVipIcon(mChatInfo.to_vip, TableHeader.transform, ++childIndex);
                }
                CreateTxtLabel(mChatInfo.to_player_name, TableHeader.transform, HeaderColor, ++childIndex, false);
                CreateTxtLabel("说", TableHeader.transform, ChatView.GetMsgColor(mChatInfo.chat_type), ++childIndex, false);
            }
            else
            {
                if (mChatInfo.charge_card_type > 0)
                {
                    CreateCardIcon(mChatInfo.charge_card_type, TableHeader.transform, ++childIndex);
                }
                if (mChatInfo.vip > 0)
                {
                    CreateVipIcon(mChatInfo.vip, TableHeader.transform, ++childIndex);
                }
                CreateTxtLabel(mChatInfo.talk_player_name, TableHeader.transform, HeaderColor, ++childIndex, false);
                CreateSexIcon(mChatInfo.talk_player_sex, TableHeader.transform, ++childIndex);
                CreateTxtLabel("对您说", TableHeader.transform, ChatView.GetMsgColor(mChatInfo.chat_type), ++childIndex, false);
            }

        }
    }

    /// <summary>
    /// A content_type of 2 is drawn as text, and any other value is drawn as a voice button. The
    /// table is repositioned afterwards so the new parts are laid out.
    /// </summary>
    protected void CreateContent(bool enableUrl = false, bool enableUnderline = true)
    {
        if (mChatInfo.content_type!=2)
        {
            CreateVoiceContent(); 
        }
        else
        {
            CreateTextContent(enableUrl, enableUnderline);
        }
        TableContent.Reposition();
    }

    /// <summary>
    /// When the message carries items and is not a voice chat, the first item's chat text is put in
    /// front of the message text. The text is then split into labels and emoticons: "ab@fdc" gives
    /// label "ab", face "fd" and label "c". An '@' that is not followed by a known code stays as
    /// plain text. Consecutive characters are added to one label, so only that label's first
    /// character carries the ContentColor prefix.
    /// </summary>
    private void CreateTextContent(bool enableUrl = false, bool enableUnderline = true)
    {
        string content = string.Empty;
        if (mChatInfo.item_infos != null && mChatInfo.item_infos.Length > 0 && mChatInfo.chat_type!=(byte)CHAT_TYPE.CHAT_VOICE)
        {
           // 发送给道具消息改为8位显示
           content = TipsUtil.GetItemChat(mChatInfo.item_infos[0]);
           Config.Goodscfg itemCfg = ItemManager.instance.GetGoodsCfg(mChatInfo.item_infos[0].item_type_id);
           if (itemCfg != null)
           {
               string tempName = itemCfg.goodsName;
               // When the goods name contains '[', its first 8 characters are appended after the
               // item chat text; otherwise nothing is added.
               string temp2 = itemCfg.goodsName.IndexOf("[") != -1 ? itemCfg.goodsName.Substring(0, 8) : string.Empty;
               content += temp2;
           }
        }
        content += mChatInfo.content;

        //物品信息取消下划线
        if(!enableUnderline)
        {
            // Strips NGUI underline tags from the whole text, including any item text.
            content = content.Replace("[u]", string.Empty);
        }

        char[] txtArr = content.ToCharArray();
        UILabel sameColorTxt = null;
        for (int i = 0; i < txtArr.Length; i++)
        {
            //表情
            bool isFace = false;
            // The length check guarantees two characters exist after the '@' before the code is
            // read.
            if (txtArr[i] == '@' && txtArr.Length > i+2)
            {
                string faceName = txtArr[i + 1].ToString() + txtArr[i + 2].ToString();

                foreach (string icon in faceNameArr)
                {
                    if (icon == faceName)
                    {
                        CreateFaceIcon(icon, TableContent.transform, ++childIndex);
                        isFace = true;
                        break;
                    }
                }
            }

            if (isFace == true)
            {
                // Skips the two code characters, and clearing sameColorTxt makes the next text
                // start a new label after the icon.
                i += 2;
                sameColorTxt = null;
            }
            else if (sameColorTxt == null)
            {
                sameColorTxt = CreateTxtLabel(txtArr[i].ToString(), TableContent.transform, ContentColor, ++childIndex, enableUrl);
            }
            else
            {
                sameColorTxt.text += txtArr[i].ToString();
            }
        }
      
    }

    /// <summary>
    /// Voice content is a pooled talk button fed with the sound URL, the length and the recognised
    /// text. The text is also shown as a label in the per-type color when it is not empty.
    /// </summary>
    private void CreateVoiceContent()
    {
        GameObject go = Pool.Get("UI/Prefab/Chat/ButtonTalk", TableContent.transform);

        go.GetComponent<MicroSpeaker>().SetData(mChatInfo.sound_url, mChatInfo.sound_length, mChatInfo.content);
       
        PositionPart(go, TableContent.transform, ++childIndex);

        if (!string.IsNullOrEmpty(mChatInfo.content))
        {
            CreateTxtLabel(mChatInfo.content, TableContent.transform, ChatView.GetMsgColor(mChatInfo.chat_type), ++childIndex, false);
        }
    }

    /// <summary>
    /// Stores the sprite in sexView; a sex of 1 picks one sprite and any other value picks the
    /// other.
    /// </summary>
    private void CreateSexIcon(byte sex, Transform parent, int childIndex)
    {
        sexView = Pool.Get("UI/Prefab/Chat/ChatSex", parent).GetComponent<UISprite>();
        bool isMale = sex==1;
        sexView.spriteName = isMale ? "ZJM_AN_74" : "ZJM_AN_73";
        sexView.MakePixelPerfect();
        PositionPart(sexView.gameObject, parent, childIndex);
      
    }

    private void CreateFaceIcon(string icon, Transform parent, int childIndex)
    {
        GameObject go = Pool.Get("UI/Prefab/Chat/Face", parent);
        go.GetComponent<UISprite>().spriteName = icon;
        PositionPart(go.gameObject, parent, childIndex);
    }

    /// <summary>
    /// The color markup is placed in front of the text. The label's BoxCollider is enabled only
    /// when enableUrl is true, so only those labels receive clicks.
    /// </summary>
    private UILabel CreateTxtLabel(string content, Transform parent,string txtColor, int childIndex, bool enableUrl = false)
    {
        UILabel go = Pool.Get("UI/Prefab/Chat/ContentLabel", parent).GetComponent<UILabel>();
        go.text = txtColor + content;
        go.GetComponent<BoxCollider>().enabled = enableUrl;

        PositionPart(go.gameObject, parent, childIndex);
        return go;
    }

    private void CreateVipIcon(byte vip, Transform parent, int childIndex)
    {
        // The VIP icon and the card icon are taken from Pool with a key string, unlike the other
        // parts.
        GameObject go = Pool.Get("VIP,", "UI/Prefab/Chat/VIP", parent);
        go.GetComponent<VipIconView>().setVipLV(vip);
        PositionPart(go.gameObject, parent, childIndex);
    }
    private void CreateCardIcon(int cardType, Transform parent, int childIndex)
    { 
        GameObject go = Pool.Get("CardIcon,",ResConfig.CARD_ICON_VIEW, parent);
       
       go.GetComponent<UISprite>().spriteName = cardType == 2 ? "ZJM_AN_91" : "ZJM_AN_90";
       // Shrinks the card icon to 60% in x and y.
       go.transform.localScale = new Vector3(0.6f, 0.6f,0);
       PositionPart(go.gameObject, parent, childIndex); 
    }
    /// <summary>
    /// Names the part with its number zero-padded to two digits, so 3 becomes "03" and 12 stays
    /// "12"; names then sort as strings in creation order for numbers up to 99.
    /// </summary>
    private void PositionPart(GameObject part, Transform parent, int childIndex)
    {
        string name = childIndex >= 10 ? childIndex.ToString() : "0" + childIndex.ToString();
        part.name = name;
    }


    /// <summary>
    /// Builds a text key from the numeric chat type and a "1" suffix for a private message the
    /// local player sent. For example, a chat type of 3 would look up "chat_msg_head_type3".
    /// </summary>
    private string GetChannelString()
    {

        string str = mChatInfo.chat_type.ToString();

        if (mChatInfo.chat_type == (byte)CHAT_TYPE.CHAT_PERSONAL && mChatInfo.talk_player_id == PlayerManager.me.id)
        {
            //好友聊天
            str += "1";
        }
        return OTManager.Get("chat_msg_head_type" + str);
    }


}
