/*
 * Wraps a chat record with an ID from a static counter, so a shown message can be found again
 * later.
 */
using NetProtocol;
using UnityEngine;

public class ChatData
{
    public int ChatID;
    public RespChatInfo ChatInfo;

    private static int ChatUniqueID = 0;

    public static ChatData CreateChatData(RespChatInfo info)
    {
        ChatData chat = new ChatData();
        chat.ChatID = ChatUniqueID++;
        chat.ChatInfo = info;

        return chat;
    }
}
