/*
 * Turns server pushes (team invites and applications, trade requests, friend requests and
 * recommendations, guild and alliance invites, adventure help invites) into InstantMessage records
 * held in the shared messageList. Each record is tagged with the protocol code that produced it,
 * and an INSTANTMESSAGE_GET_INMESSAGE event is dispatched so listeners can show it. When the
 * INSTNATMESSAGE_REPLY_MSG event arrives with a record, _OnReplyMsg picks a reply request by that
 * code and sends it through the PureMVC Facade. It then drops the record and asks the panel to
 * refresh. OnInit must run for any of this to happen, and OnDispose unregisters the same handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Patterns;

#region 即时通讯消息
/// <summary>
/// One pending notice: the protocol code it came from, the server payload whose concrete type
/// depends on that code, and the text shown to the player.
/// </summary>
public class InstantMessage
{
    public int InstantMessageProtocol;
    /// <summary>
    /// Read back in _OnReplyMsg and _OnFriendRecommendReq by casting to the payload type that
    /// matches InstantMessageProtocol.
    /// </summary>
    public object InstantMessageBody;
    /// <summary>
    /// AddInstantMessage does not set this, so it stays 0 unless a caller assigns it, and
    /// GetMessageByCode(0) then matches the first such record.
    /// </summary>
    public long messagecode;
    public string messageInfo = string.Empty;
}
#endregion

#region 即时消息管理器
/// <summary>
/// 即时消息管理器
/// </summary>
public class InstantMessageManager : ManagerTemplate<InstantMessageManager>
{
	#region 成员变量
	public TimeCounter timecounter;
    /// <summary>
    /// Pending notices in arrival order; AddInstantMessage appends, _OnReplyMsg removes,
    /// ClearMsgList replaces.
    /// </summary>
    public List<InstantMessage> messageList = new List<InstantMessage>();
    #endregion

    #region 成员方法
    /// <summary>
    /// 用到的监听
    /// </summary>
    protected override void OnInit()
    {
        // Most handlers below read args[0] as a result code and args[1] as the payload, and act
        // only when the result is 0. Each registration has a matching removal in OnDispose.
        ProtocolManager.instance.AddProtocolListener(13032, _OnGetInviteRequest);//邀请加入队伍
        ProtocolManager.instance.AddProtocolListener(13033, _OnGetApplyRequest);//申请加入队伍
        ProtocolManager.instance.AddProtocolListener(41006, _OnGetTransactionRequest);//交易
        ProtocolManager.instance.AddProtocolListener(16005, _OnGetAddFriendRequest);//添加好友通知
		ProtocolManager.instance.AddProtocolListener(40019, _OnBeinviteRequest);//邀请提示
        ProtocolManager.instance.AddProtocolListener(40014, _OnGuildRequest);//邀请加入帮派
        ProtocolManager.instance.AddProtocolListener(32058, _OnQiyuHelpRequest);//奇遇邀请
        ProtocolManager.instance.AddProtocolListener(16013, _OnFriendRecommendReq);//好友推荐
        ProtocolManager.instance.AddProtocolListener(13305, _OnPlayerMaxPowerResp);
        
        EventManager.instance.AddEventListener(EventManager.instance, "INSTNATMESSAGE_REPLY_MSG", new EventListener(_OnReplyMsg));
    }

    /// <summary>
    /// 移除监听
    /// </summary>
    protected override void OnDispose()
    {
        ProtocolManager.instance.RemoveProtocolListener(13032, _OnGetInviteRequest);
        ProtocolManager.instance.RemoveProtocolListener(13033, _OnGetApplyRequest);
        ProtocolManager.instance.RemoveProtocolListener(41006, _OnGetTransactionRequest);
        ProtocolManager.instance.RemoveProtocolListener(16005, _OnGetAddFriendRequest);
        ProtocolManager.instance.RemoveProtocolListener(16013, _OnFriendRecommendReq);
		ProtocolManager.instance.RemoveProtocolListener(40019, _OnBeinviteRequest);
        ProtocolManager.instance.RemoveProtocolListener(40014, _OnGuildRequest);
        ProtocolManager.instance.RemoveProtocolListener(32058, _OnQiyuHelpRequest);
        ProtocolManager.instance.RemoveProtocolListener(13305, _OnPlayerMaxPowerResp);
        EventManager.instance.RemoveEventListener(EventManager.instance, "INSTNATMESSAGE_REPLY_MSG", new EventListener(_OnReplyMsg));
    }

    /// <summary>
    /// Assigns a new list instead of clearing the old one, so anything still holding the previous
    /// reference keeps its entries.
    /// </summary>
    public void ClearMsgList()
    {
        messageList = new List<InstantMessage>();
    }

    //玩家战力
    void _OnPlayerMaxPowerResp(params object[] args)
    {
        // args[0] is not checked here, unlike the other handlers; the payload is passed straight
        // to FightPowerView.
        PlayerMaxPowerResp resp = args[1] as PlayerMaxPowerResp;
        FightPowerView.show(resp.power, resp.gt);
    }

    /// <summary>
    /// 答复消息
    /// </summary>
    /// <param name="args"></param>
    void _OnReplyMsg(params object[] args)
    {
        // Each if compares the same protocol code, so at most one branch runs for a given record.
        // A code with no branch still gets removed and refreshed below.
        InstantMessage messageInfo = args[0] as InstantMessage;
        if (messageInfo.InstantMessageProtocol == 13032)
        {
            PlayerInvoteInfoResp respMessage = messageInfo.InstantMessageBody as PlayerInvoteInfoResp;
            PlayerRespondInviteReq message = new PlayerRespondInviteReq();
            // Sends agree_or_reject as 1, the same value the auto-accept path in
            // _OnGetInviteRequest sends.
            message.agree_or_reject = 1;
            message.team_id = respMessage.team_id;
            Facade.Instance.SendNotification(PartyCommand.NAME,message,"PARTY_REPLY_INVITE");
        }
        if (messageInfo.InstantMessageProtocol == 13033)
        {
            PlayerPetitionInfoResp respMessage = messageInfo.InstantMessageBody as PlayerPetitionInfoResp;
            PlayerRespondPetitionReq message = new PlayerRespondPetitionReq();
            message.agree_or_reject = 1;
            message.player_id = respMessage.player_id;
            Facade.Instance.SendNotification(PartyCommand.NAME,message,"PARTY_REPLY_APPLY_TEAM");
        }
		if (messageInfo.InstantMessageProtocol == 40019)
		{
            GuildIdName message = messageInfo.InstantMessageBody as GuildIdName;
            // Only the guild id from the stored GuildIdName is sent, not a reply request object.
            Facade.Instance.SendNotification(GuildCommand.NAME, message.guildid, "GUILD_GET_INFO_BANGPAI");
		}
        if (messageInfo.InstantMessageProtocol == 16005)
        {
            FriendAddFriendNoticeResp respMessage = messageInfo.InstantMessageBody as FriendAddFriendNoticeResp;
            FriendAddReq message = new FriendAddReq();
            // The add-friend request takes an array of ids, so the single requester id is wrapped
            // in a one-element array. The 16013 branch below builds the same request from a
            // FriendInfo.
            message.ids = new long[1];
            message.ids[0] = respMessage.id;
            Facade.Instance.SendNotification(Social_NewCommand.NAME, message, "_SOCIAL_ADD_FRIEND");
        }
        if (messageInfo.InstantMessageProtocol == 16013)
        {
            FriendInfo respMessage = messageInfo.InstantMessageBody as FriendInfo;
            FriendAddReq message = new FriendAddReq();
            message.ids = new long[1];
            message.ids[0] = respMessage.id;
            Facade.Instance.SendNotification(Social_NewCommand.NAME, message, "_SOCIAL_ADD_FRIEND");
        }
        if (messageInfo.InstantMessageProtocol == 41006)
        {
            TransactionRequestInfoResp respMessage = messageInfo.InstantMessageBody as TransactionRequestInfoResp;
			TransactionResponseReq message = new TransactionResponseReq();
			message.player_id = respMessage.invoter_id;
			message.response = 1;
            Facade.Instance.SendNotification(TradeCommand.NAME, message, "TRADE_ACCEPT");
        }
        if (messageInfo.InstantMessageProtocol == 40014)
        {
            PetitionPlayerResp respMessage = messageInfo.InstantMessageBody as PetitionPlayerResp;
            ResponsePetitionReq message = new ResponsePetitionReq();
            message.type = 1;
            message.guild_id = respMessage.guild_id;
            Facade.Instance.SendNotification(GuildCommand.NAME,message,"GUILD_PETITION_COMP");
            // When the player already has a guild_id above 0, the method returns here after
            // sending the reply. The record then stays in messageList and no refresh notification
            // is sent.
            if (PlayerManager.me.guild_id > 0)
            {
                return;
            }
        }
        if (messageInfo.InstantMessageProtocol == 32058)
        {
            DungeonAdventureInviteResp respMessage = messageInfo.InstantMessageBody as DungeonAdventureInviteResp;
            DungeonAdventureResponseReq message = new DungeonAdventureResponseReq();
            message.adventure_id = respMessage.adventure_id;
            message.owner_id = respMessage.owner_id;
            Facade.Instance.SendNotification(DungeonsCommand.NAME,message,"ENCOUNTER_RESPONSE_HELP_REQ");
        }
        // InstantMessage does not override Equals, so this removes the exact instance passed in
        // the event, not another record with equal fields.
        messageList.Remove(messageInfo);
        Facade.Instance.SendNotification("INSTANTMESSAGE_REF_PANEL");
    }

    /// <summary>
    /// 被邀请入帮通知
    /// </summary>
    /// <param name="args"></param>
    private void _OnBeinviteRequest(params object[] args)
    {
        // Unboxes the result code; only 0 goes on to create messages.
        int result = (int)args[0];
        if (result == 0)
        {
            DaltaVo.Log("------ _OnBeinvoteReques ------", string.Empty);
            RelationshipBeinvoteListResp message = args[1] as RelationshipBeinvoteListResp;
            // One message per invited guild, all with code 40019 and the GuildIdName as body; an
            // empty array adds nothing.
            for (int i = 0; i < message.invote_guild_id.Length; i++)
            {
                GuildIdName gu = message.invote_guild_id[i];
                string info = gu.guildname + "邀请您成为盟友";
                AddInstantMessage(40019, gu, info);
            }
        }
    }

    /// <summary>
    /// 添加好友通知
    /// </summary>
    private void _OnGetAddFriendRequest(params object[] args)
    {
        int result = (int)args[0];
        if (result == 0)
        {
            DaltaVo.Log("------ _OnGetAddFriendReques ------", string.Empty);
            FriendAddFriendNoticeResp message = args[1] as FriendAddFriendNoticeResp;
            // A payload with status 1 is dropped without a tip or a stored message.
            if(message.status == 1)
            {
                return;
            }
            string info = message.name + "请求加您为好友";
            TipsManager.ShowTip(3044, message.name);
            AddInstantMessage(16005, args[1], info);
        }
    }

    /// <summary>
    /// Adds a 16013 message for each recommended friend whose name is not already in a pending
    /// 16013 or 16005 message. For example, if three friends arrive and one matches a pending
    /// friend request, two are added. Because each addition goes into messageList at once, a name
    /// repeated within the same response is also skipped.
    /// </summary>
    private void _OnFriendRecommendReq(params object[] args)
    {
        FriendRecommendResp resp = args[1] as FriendRecommendResp;
        foreach(FriendInfo friend in resp.friend_info)
        {
            bool isExit = false;
            foreach (InstantMessage item in messageList)
            {
                if (item.InstantMessageProtocol == 16013)
                {
                    // Direct casts, so a body of another type under these codes would throw rather
                    // than be skipped.
                    var actor = (FriendInfo)item.InstantMessageBody;
                    if (actor.name == friend.name)
                    {
                        isExit = true;
                        break;
                    }
                }
                else if (item.InstantMessageProtocol == 16005)
                {
                    var actor = (FriendAddFriendNoticeResp)item.InstantMessageBody;
                    if (actor.name == friend.name)
                    {
                        isExit = true;
                        break;
                    }
                }
            }
            if (isExit == true)
            {
                continue;
            }
            string info = friend.name + "请求加您为好友";
            // AddInstantMessage skips the event for code 16013, so the batch raises a single event
            // at the end instead of one per friend.
            AddInstantMessage(16013, friend, info);
        }
        // Runs even when every recommendation was skipped.
        ReceiveMessage();
    }

    private void _OnGetTransactionRequest(params object[] args)
    {
        int result = (int)args[0];
        if (result == 0)
        {
            DaltaVo.Log("------ _OnGetTransactionReques ------", string.Empty);

			TransactionRequestInfoResp message = args[1] as TransactionRequestInfoResp;

			string info = message.invoter_name + "请求您交易";
			// Unlike the team and friend handlers, the tip shows the built text directly rather
			// than a tip id.
			TipsManager.ShowTip(info);

			AddInstantMessage(41006, args[1], info);
        }
    }

    private void _OnGuildRequest(params object[] args)
    {
        int result = (int) args[0];
        if (result == 0)
        {
            DaltaVo.Log("------ _OnGuildRequest ------", string.Empty);

            PetitionPlayerResp message = args[1] as PetitionPlayerResp;

            // The names are wrapped in colour markup tags; the same string is used for the tip and
            // the stored message.
            string info = "[00ff00]" + message.nick_name + "  [-]邀请您加入帮会【[00ff00]" + message.guild_name + "[-]】";
            TipsManager.ShowTip(info);

            AddInstantMessage(40014, args[1], info);
        }
    }

    private void _OnQiyuHelpRequest(params object[] args)
    {
        int result = (int) args[0];
        if (result == 0)
        {
			DungeonAdventureInviteResp message = args[1] as DungeonAdventureInviteResp;
			string info = "[00ff00]" + message.player_name + "[-]  邀您击杀[00ff00]" +
                          message.adventure_name + "(LV"+ message.level + ")[-]";
            TipsManager.ShowTip(info);
			AddInstantMessage(32058, args[1], info);
        }
    }

    /// <summary>
    /// 申请组队通知
    /// </summary>
    /// <param name="args"></param>
    private void _OnGetApplyRequest(params object[] args)
    {
        int result = (int)args[0];
        if (result == 0)
        {
            // When CheckOwnFunction(30) fails the application is ignored entirely: no auto-reply,
            // no tip, no stored message.
            if (!PlayerManager.instance.CheckOwnFunction(30))
            {
                return;
            }

            PlayerPetitionInfoResp message = args[1] as PlayerPetitionInfoResp;
            // PlayerPrefs.GetInt returns 0 for a missing key, so auto-accept happens only after
            // the setting has been saved as 1. An auto-accepted application never enters
            // messageList.
            if (PlayerPrefs.GetInt("SET_PARTY_AUTOACCEPTAPPLY") == 1)
            {
                PlayerRespondPetitionReq mess = new PlayerRespondPetitionReq();
                mess.agree_or_reject = 1;
                mess.player_id = message.player_id;
                Facade.Instance.SendNotification(PartyCommand.NAME,mess,"PARTY_REPLY_APPLY_TEAM");
            }
            else
            {
                string info = message.player_name + "申请加入您的队伍";
                TipsManager.ShowTip(356, message.player_name);
                AddInstantMessage(13033, args[1], info);
            }
        }
    }

    /// <summary>
    /// 邀请组队
    /// </summary>
    /// <param name="args"></param>
    private void _OnGetInviteRequest(params object[] args)
    {
        int result = (int)args[0];
        if (result == 0)
        {
            if (!PlayerManager.instance.CheckOwnFunction(30))
            {
                return;
            }

            PlayerInvoteInfoResp message = args[1] as PlayerInvoteInfoResp;
            // Same pattern as _OnGetApplyRequest, keyed on the invite setting and replying with
            // the team_id instead of a player_id.
            if (PlayerPrefs.GetInt("SET_PARTY_AUTOACCEPTINVITE") == 1)
            {
                PlayerRespondInviteReq mess = new PlayerRespondInviteReq();
                mess.agree_or_reject = 1;
                mess.team_id = message.team_id;
                Facade.Instance.SendNotification(PartyCommand.NAME,mess,"PARTY_REPLY_INVITE");
            }
            else
            {
                string info = message.teamer_name + "邀请您组队";
                TipsManager.ShowTip(356, message.teamer_name);
                AddInstantMessage(13032, args[1], info);
            }
        }
    }

    /// <summary>
    /// 添加即时消息
    /// </summary>
    /// <param name="protocolCode"></param>
    /// <param name="body"></param>
    /// <param name="info"></param>
    public void AddInstantMessage(int protocolCode, object body, string info)
    {
        InstantMessage message = new InstantMessage();
        message.InstantMessageProtocol = protocolCode;
        message.InstantMessageBody = body;
        message.messageInfo = info;
        messageList.Add(message);
        // Code 16013 is left to _OnFriendRecommendReq, which raises one event for the whole batch.
        if (protocolCode != 16013)
            ReceiveMessage();
    }

    private void ReceiveMessage()
    {
        // The event source is this manager's singleton instance, as returned by ManagerTemplate.
        EventManager.instance.DispatchEvent(ManagerTemplate<InstantMessageManager>.instance,"INSTANTMESSAGE_GET_INMESSAGE");
    }

    private void GetMessage()
    {
        // Sends the same name as a PureMVC notification rather than an EventManager event.
        Facade.Instance.SendNotification("INSTANTMESSAGE_GET_INMESSAGE");
    }

    public InstantMessage GetMessageByCode(long code)
    {
        // Returns the first record whose messagecode matches, or null when none does.
        return messageList.Find(e => e.messagecode == code);
    }
    #endregion
}
#endregion
