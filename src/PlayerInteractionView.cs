/*
 * Drives the popup of actions on another player: friend, blacklist, chat, profile, party, trade
 * and guild invite. UpdateInteractionTempData stores the target player and sets which of the
 * paired friend and blacklist buttons show. Each click handler then reads that stored player and
 * either calls a manager directly or sends a PureMVC notification with a request object. Most
 * handlers then close the panel through the same prefab path.
 */
using UnityEngine;
using PureMVC.Patterns;

public class PlayerInteractionView : Panel
{
	public UIButton btnDeleteFriend;
	public UIButton btnAddFriend;
	public UIButton btnChat;
	public UIButton btnCheckInfo;
	public UIButton btnJoinParty;
	public UIButton btnTrade;
	public UIButton btnClose;
	public UIButton btnGuild;
	public UIButton btnAddBlack;
	public UIButton btnRemoveBlack;

	/// <summary>
	/// This is set only by UpdateInteractionTempData, and the handlers check it for null before
	/// acting.
	/// </summary>
	private NetProtocol.PlayerAllInfo myplayerinfo;

	protected override void _Init ()
	{
		Pool.GetComponent<UIEventListener>(btnAddFriend).onClick = OnClickbtnAddFriend;
		Pool.GetComponent<UIEventListener>(btnDeleteFriend).onClick = OnClickbtnDeleteFriend;
		Pool.GetComponent<UIEventListener>(btnChat).onClick = OnClickbtnChat;
		Pool.GetComponent<UIEventListener>(btnCheckInfo).onClick = OnClickbtnCheckInfo;
        Pool.GetComponent<UIEventListener>(btnJoinParty).onClick = OnClickbtnJoinParty;
        Pool.GetComponent<UIEventListener>(btnTrade).onClick = OnClickbtnTrade;
        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;
        Pool.GetComponent<UIEventListener>(btnGuild).onClick = OnClickbtnGuild;
		Pool.GetComponent<UIEventListener>(btnAddBlack).onClick = OnClickbtnAddBlack;
		Pool.GetComponent<UIEventListener>(btnRemoveBlack).onClick = OnClickbtnRemoveBlack;
	}

	private void OnClickbtnRemoveBlack(GameObject go)
	{
		if(myplayerinfo != null)
		{
			ManagerTemplate<SocialManager>.instance.RemovePlayerFromBlackList(myplayerinfo.id);
		}
		// The blacklist and delete-friend handlers close the panel even when no player is stored.
		// The other actions close it only when a player is stored and, for the guild invite, only
		// when the invite is sent.
		OnClickbtnClose(go);
	}
	private void OnClickbtnAddBlack(GameObject go)
	{
		if(myplayerinfo != null)
		{
			ManagerTemplate<SocialManager>.instance.AddPlayerToBlackList(myplayerinfo.id);
		}
		OnClickbtnClose(go);
	}

	public void UpdateInteractionTempData(NetProtocol.PlayerAllInfo playerinfo)
	{
		// This compares references, so passing the same object again leaves the button states as
		// first set, even if the friend or blacklist status has changed since.
		if(myplayerinfo != playerinfo)
		{
			myplayerinfo = playerinfo;
			bool isfriend = ManagerTemplate<SocialManager>.instance.isFriend(myplayerinfo.id);
			// Each pair shows exactly one button: remove when the player is already a friend or
			// blacklisted, add otherwise.
			btnDeleteFriend.gameObject.SetActive(isfriend);
			btnAddFriend.gameObject.SetActive(!isfriend);
			bool isblack = ManagerTemplate<SocialManager>.instance.isInBlack(myplayerinfo.id);
			btnAddBlack.gameObject.SetActive (!isblack);
			btnRemoveBlack.gameObject.SetActive (isblack);
		}
	}
	//删除好友
    private void OnClickbtnDeleteFriend(GameObject go)
	{
		if(myplayerinfo != null)
		{
			ManagerTemplate<SocialManager>.instance.deleteFriend(myplayerinfo.id);
		}
		OnClickbtnClose(go);
	}
    private void OnClickbtnAddFriend(GameObject go)
	{
		if(myplayerinfo != null)
		{
			NetProtocol.FriendAddReq req = new NetProtocol.FriendAddReq();
			// The request takes an array of ids, here holding just this player.
			req.ids = new long[1];
			req.ids[0] = myplayerinfo.id;
			Facade.Instance.SendNotification(Social_NewCommand.NAME, req, "_SOCIAL_ADD_FRIEND");
			OnClickbtnClose(null);
		}
	}
    void OnClickbtnChat(GameObject go)
    {
        if (myplayerinfo != null)
        {
            ChatPrivateOBJ cpobj = new ChatPrivateOBJ();
            cpobj.playerID = myplayerinfo.id;
            cpobj.playerName = myplayerinfo.nick_name;
            cpobj.playerVIP = myplayerinfo.vip;
            Facade.Instance.SendNotification("CHAT_PRIVATE", cpobj);
            OnClickbtnClose(null);
        }
    }
	void OnClickbtnCheckInfo(GameObject go)
    {
        if (myplayerinfo != null)
        {
            Facade.Instance.SendNotification("CHECKPLAYER_REQ_TARGET_DATA", myplayerinfo.id);
            OnClickbtnClose(null);
        }
    }

    void OnClickbtnJoinParty(GameObject go)
    {
        // Party actions require own function 30. Otherwise the unlock hint from the config with
        // the same index is shown, if such a config exists.
        if (ManagerTemplate<PlayerManager>.instance.CheckOwnFunction(30))
        {
            if (myplayerinfo != null)
            {
                // A team_id of 0 leads to an invite, which needs free room in the own party. Any
                // nonzero id sends a petition to that team instead.
                if (myplayerinfo.team_id == 0L)
                {
                    if (!ManagerTemplate<PartyManager>.instance.isPartyFull())
                    {
                        NetProtocol.PlayerInviteReq req = new NetProtocol.PlayerInviteReq();
                        req.player_id = myplayerinfo.id;
                        Facade.Instance.SendNotification(PartyCommand.NAME, req, "PARTY_INVITE_TARGET");
                    }
                    else
                    {
                        TipsManager.ShowTip(262);
                    }
                }
                else
                {
                    NetProtocol.PlayerPetitionReq req = new NetProtocol.PlayerPetitionReq();
                    req.team_id = myplayerinfo.team_id;
                    Facade.Instance.SendNotification(PartyCommand.NAME, req, "PARTY_APPLY_TEAM");
                }
                // The panel closes after either branch, including when the party-full tip was
                // shown.
                OnClickbtnClose(null);
            }
        }
        else
        {
            Config.FuncCfg cfg = ManagerTemplate<UIManager>.instance.GetFuncCfgWithOpenIndex(30);
            if (cfg != null)
            {
                TipsManager.ShowTip(cfg.openHint);
            }
        }
    }

    private void OnClickbtnTrade(GameObject go)
    {
        if (myplayerinfo != null)
        {
            NetProtocol.TransactionRequestReq req = new NetProtocol.TransactionRequestReq();
            req.player_id = myplayerinfo.id;
            Facade.Instance.SendNotification(TradeCommand.NAME, req, "TRADE_INVITE_TARGET");
            TipsManager.ShowTip(1001007);
            OnClickbtnClose(null);
        }
    }

    /// <summary>
    /// The argument is ignored, which is why other handlers pass null.
    /// </summary>
    private void OnClickbtnClose(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/PlayerInteraction/PlayerInteractionPanel");
    }

    private void OnClickbtnGuild(GameObject go)
    {
        if (myplayerinfo != null)
        {
            // Inviting needs the guild permission check to pass and the guild to be below its
            // member cap. If either check fails, a tip shows and the panel stays open.
            if (ManagerTemplate<GuildManager>.instance.CanEditAppliednew())
            {
                if (ManagerTemplate<GuildManager>.instance.guildInfo.num_cur < ManagerTemplate<GuildManager>.instance.guildInfo.num_max)
                {
                    NetProtocol.PetitionPlayerReq req = new NetProtocol.PetitionPlayerReq();
                    long[] ids = new long[] { myplayerinfo.id };
                    req.pids = ids;
                    Facade.Instance.SendNotification(GuildCommand.NAME, req, "GUILD_PETITION_PLAYER");
                    OnClickbtnClose(null);
                }
                else
                {
                    TipsManager.ShowTip(2105);//公会人数已满
                }
            }
            else
            {
                TipsManager.ShowTip(3814);
            }
            
        }
    }
}
