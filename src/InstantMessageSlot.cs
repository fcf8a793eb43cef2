/*
 * Shows one message from an InstantMessageContainer, picked by its slot index, and handles
 * accepting it. Text is set from the message's protocol number when the INSTANTMESSAGE_LIST_UPDATE
 * event fires, and several branches start a repeating UpdateTime call that OnDisable cancels. The
 * accept button sends the message to InstantMessageCommand as a reply, which the proxy
 * rebroadcasts as an event. OnClickAccept instead answers the request by notifying the matching
 * feature command, then removes the message from the manager and rebuilds the container.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 消息槽
/// </summary>
public class InstantMessageSlot : MonoBehaviour{

	public UILabel messagetxt;
    public long timecode;
    public int slot;
    public UIButton btnAccept;
	public InstantMessageContainer messageContainer;
	
	/// <summary>
	/// Last message rendered by UpdateSlotInfo; it is compared by reference with observedMessage to
	/// skip redundant updates.
	/// </summary>
	private InstantMessage mMessage;
	
	/// <summary>
	/// Null when the slot has no container; otherwise whatever the container holds at this index,
	/// which can change after any list rebuild.
	/// </summary>
	protected InstantMessage observedMessage{
		get{ return (messageContainer != null) ? messageContainer.GetMessage(slot) : null; }
	}
	
	protected InstantMessage Replace(InstantMessage message){
		return (messageContainer != null) ? messageContainer.Replace(slot,message) : message;
	}
    
	void Start()
	{
        Pool.GetComponent<UIEventListener>(btnAccept).onClick = OnClickbtnAccept;
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "INSTANTMESSAGE_LIST_UPDATE", refreshSlot);
	}

    void OnClickbtnAccept(GameObject go)
    {
        // On a map whose sceneType is 1999, tip 4711 is shown and no reply is sent.
        if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 1999)
        {
            TipsManager.ShowTip(4711);
            return;
        }
        //处理消息
        PureMVC.Patterns.Facade.Instance.SendNotification(InstantMessageCommand.NAME, observedMessage, InstantMessageNotes.INSTNATMESSAGE_REPLY_MSG);
    }

	void OnDestroy()
	{
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "INSTANTMESSAGE_LIST_UPDATE", refreshSlot);
	}
	
	public void UpdateSlotInfo(){
		InstantMessage m = observedMessage;
		// Reference comparison: the label and button change only when the container now holds a
		// different message object. If the slot became empty, mMessage becomes null and nothing on
		// screen changes.
		if (mMessage != m){
			mMessage = m;
			if (mMessage != null){
				if(messagetxt != null){
                    messagetxt.text = mMessage.messageInfo;
				}

                switch (mMessage.InstantMessageProtocol)
                {
                    // Only protocol 32058 relabels the accept button; other protocols keep the
                    // button's current label.
                    case 32058:
                        btnAccept.SetButtonLabel("前往", true);
                        break;
                    default: break;
                }
			}
		}
	}

    void OnDisable()
    {
        // Stops every UpdateTime repeat started by the Show methods, so a disabled slot stops
        // ticking.
        base.CancelInvoke();
    }

    void OnEnable()
	{
	}

	private void refreshSlot(params object[] args)
	{
		InstantMessage m = observedMessage;
		// Unlike UpdateSlotInfo, this does not store m in mMessage, so every list update event
		// re-runs the branch while mMessage still differs.
		if(mMessage!=m && m != null){
			// An empty slot is skipped, so m is only dereferenced when the slot holds a message.
			switch (m.InstantMessageProtocol)
            {
                case 13032:
					ShowInviteInfo(m);
					break;
                case 13033:
					ShowApplyInfo(m);
					break;
                case 41006:
                    ShowTransactionInfo(m);
                    break;
                case 16005:
                    // Protocols 16005 and 16013 carry different body types, so each reads the name
                    // from its own type before both use ShowFriendInfo.
                    ShowFriendInfo(m, (m.InstantMessageBody as NetProtocol.FriendAddFriendNoticeResp).name);
                    break;
                case 16013:
                    ShowFriendInfo(m,(m.InstantMessageBody as NetProtocol.FriendInfo).name);
                    break;
                case 40019:
                    ShowRelationShipManage(m);
               		break;
                case 40014:
                    ShowGuildInfo(m);

                    break;
                    default: break;
            }
			
		}
	}
    private void ShowRelationShipManage(InstantMessage message)
    {
        NetProtocol.GuildIdName _info = message.InstantMessageBody as NetProtocol.GuildIdName;
        messagetxt.text = _info.guildname + "邀请成为盟友";
        timecode = message.messagecode;
        // InvokeRepeating calls UpdateTime by name at once and then every second until
        // CancelInvoke runs in OnDisable.
        base.InvokeRepeating("UpdateTime", 0f, 1f);
    }
    private void ShowTransactionInfo(InstantMessage message)
    {
        NetProtocol.TransactionRequestInfoResp _info = message.InstantMessageBody as NetProtocol.TransactionRequestInfoResp;
        messagetxt.text = _info.invoter_name + "邀请交易";
        timecode = message.messagecode;
        base.InvokeRepeating("UpdateTime", 0f, 1f);
    }
    private void ShowFriendInfo(InstantMessage message, string name)
    {
        messagetxt.text = name + "邀请加好友";
        timecode = message.messagecode;
        base.InvokeRepeating("UpdateTime", 0f, 1f);
    }
    /// <summary>
    /// Team invites set text and timecode but start no UpdateTime repeat; ShowGuildInfo behaves the
    /// same way.
    /// </summary>
    private void ShowInviteInfo(InstantMessage message)
    {
        NetProtocol.PlayerInvoteInfoResp _info = message.InstantMessageBody as NetProtocol.PlayerInvoteInfoResp;
		messagetxt.text = _info.teamer_name + "邀请你加入队伍";
        timecode = message.messagecode;

    }
	
	private void ShowApplyInfo(InstantMessage message)
    {
        NetProtocol.PlayerPetitionInfoResp _info = message.InstantMessageBody as NetProtocol.PlayerPetitionInfoResp;
		messagetxt.text = _info.player_name + "申请加入队伍";
        timecode = message.messagecode;
        base.InvokeRepeating("UpdateTime", 0f, 1f);
    }

    private void ShowGuildInfo(InstantMessage message)
    {
        NetProtocol.PetitionPlayerResp _info = message.InstantMessageBody as NetProtocol.PetitionPlayerResp;
        messagetxt.text = _info.nick_name + "邀请您加入帮会【" + _info.guild_name + "】";
        timecode = message.messagecode;

    }

	/// <summary>
	/// 同意
	/// </summary>
    public void OnClickAccept()
    { 
        InstantMessage m = observedMessage;
        // Returns early when the slot holds no message.
        if (m == null) return;
        // Each branch casts InstantMessageBody to the type its protocol carries, so the cases must
        // match the protocol-to-body pairs used in refreshSlot.
        switch (m.InstantMessageProtocol)
        {
            case 13032:
                AcceptInvite(m);
                break;
            case 13033:
                AcceptApply(m);
                break;
            case 41006:
                AcceptTransaction(m);
                break;
            // Protocol 16013 (FriendInfo) is shown by refreshSlot but has no accept branch, so
            // accepting it does nothing.
            case 16005:
                AcceptFriend(m);
                break;
            case 40019:
                AcceptRelation(m);
               break;
            case 40014:
                AcceptGuild(m);
                break;
            default: break;
        }
    }

    private void AcceptRelation(InstantMessage message)
    {
        NetProtocol.GuildIdName _data = message.InstantMessageBody as NetProtocol.GuildIdName;
        // Sends the guild id under GUILD_GET_INFO_BANGPAI rather than a response request; the
        // message is still removed afterwards.
        PureMVC.Patterns.Facade.Instance.SendNotification(GuildCommand.NAME, _data.guildid, "GUILD_GET_INFO_BANGPAI");
        // Every accept method removes the message from the manager list before clearing and
        // rebuilding the container, so the rebuilt list no longer contains it.
        ManagerTemplate<InstantMessageManager>.instance.messageList.Remove(message);//确认拒绝消息后会删除这个消息
        messageContainer.ClearMsgList();
        messageContainer.RefreshMsgList();
    }

    private void AcceptFriend(InstantMessage message)
    {
        NetProtocol.FriendAddFriendNoticeResp _data = message.InstantMessageBody as NetProtocol.FriendAddFriendNoticeResp;
        NetProtocol.FriendAddReq req = new NetProtocol.FriendAddReq();
        // A one-element array holding the sender's id from the notice.
        req.ids = new long[1];
        req.ids[0] = _data.id;
        PureMVC.Patterns.Facade.Instance.SendNotification(Social_NewCommand.NAME, req, "_SOCIAL_ADD_FRIEND");
        ManagerTemplate<InstantMessageManager>.instance.messageList.Remove(message);//确认拒绝消息后会删除这个消息
        messageContainer.ClearMsgList();
        messageContainer.RefreshMsgList();
    }

    private void AcceptTransaction(InstantMessage message)
    {
        NetProtocol.TransactionRequestInfoResp _data = message.InstantMessageBody as NetProtocol.TransactionRequestInfoResp;
        NetProtocol.TransactionResponseReq req = new NetProtocol.TransactionResponseReq();
        req.player_id = _data.invoter_id;
        // Response 1 is sent to accept, as agree_or_reject is set to 1 in the party replies.
        req.response = 1;
        PureMVC.Patterns.Facade.Instance.SendNotification(TradeCommand.NAME, req, "TRADE_ACCEPT");
        ManagerTemplate<InstantMessageManager>.instance.messageList.Remove(message);//确认拒绝消息后会删除这个消息
        messageContainer.ClearMsgList();
        messageContainer.RefreshMsgList();
    }

    private void AcceptInvite(InstantMessage message)
    {
        NetProtocol.PlayerInvoteInfoResp _data = message.InstantMessageBody as NetProtocol.PlayerInvoteInfoResp;
        NetProtocol.PlayerRespondInviteReq req = new NetProtocol.PlayerRespondInviteReq();
        req.agree_or_reject = 1;
        req.team_id = _data.team_id;
        PureMVC.Patterns.Facade.Instance.SendNotification(PartyCommand.NAME, req, "PARTY_REPLY_INVITE");
        ManagerTemplate<InstantMessageManager>.instance.messageList.Remove(message);//确认拒绝消息后会删除这个消息
		messageContainer.ClearMsgList();
        messageContainer.RefreshMsgList();
       
    }
	
	private void AcceptApply(InstantMessage message)
    {
        NetProtocol.PlayerPetitionInfoResp _data = message.InstantMessageBody as NetProtocol.PlayerPetitionInfoResp;
        NetProtocol.PlayerRespondPetitionReq req = new NetProtocol.PlayerRespondPetitionReq();
        req.agree_or_reject = 1;
        req.player_id = _data.player_id;
        PureMVC.Patterns.Facade.Instance.SendNotification(PartyCommand.NAME, req, "PARTY_REPLY_APPLY_TEAM");
        ManagerTemplate<InstantMessageManager>.instance.messageList.Remove(message);//确认拒绝消息后会删除这个消息
		messageContainer.ClearMsgList();
        messageContainer.RefreshMsgList();
    }

    private void AcceptGuild(InstantMessage message)
    {
        NetProtocol.PetitionPlayerResp _data = message.InstantMessageBody as NetProtocol.PetitionPlayerResp;
        NetProtocol.ResponsePetitionReq req = new NetProtocol.ResponsePetitionReq();
        req.type = 1;   //0表示拒绝    1表示同意
        PureMVC.Patterns.Facade.Instance.SendNotification(GuildCommand.NAME, req, "GUILD_PETITION_COMP");
        ManagerTemplate<InstantMessageManager>.instance.messageList.Remove(message);//确认拒绝消息后会删除这个消息
        messageContainer.ClearMsgList();
        messageContainer.RefreshMsgList();
    }
}
