/*
 * Builds a compact chat line from one message, using its type color for header and content and
 * shrinking any sex icon to 0.7 scale.
 */
using UnityEngine;
using NetProtocol;

public class ShotcutMsgItem : BaseMsgItem {

    public void AddMsg(RespChatInfo data) {
        SetData(data);
        ContentColor = ChatView.GetMsgColor(data.chat_type);
        HeaderColor = ContentColor;

        CreateHeader(null, string.Empty);
        if (sexView != null) {
            sexView.transform.localScale = Vector3.one * 0.7f;
        }
        CreateHCSpace();
        CreateContent(false, true);
    }
}
