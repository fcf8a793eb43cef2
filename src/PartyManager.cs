/*
 * Keeps the client's view of the player's party up to date from server messages. OnInit binds one
 * handler to each protocol id, and OnDispose removes the same pairs. Member-list messages are
 * routed by their way field into full replacement, append, in-place update or removal, and then
 * PARTY_INFO_UDPATE is dispatched. A team-info reply sets isInParty, and a removal that names this
 * player clears memberlist, teaminfo and isInParty together. Appearance and full-info replies are
 * cached by player id and announced through EventManager, and QueryMemberInfo requests full info
 * for each current member.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
public class PartyManager : ManagerTemplate<PartyManager>
{
    /// <summary>
    /// Set true only by a successful team-info reply, and set false when this player is removed;
    /// IsTargetInParty and _OnGetOtherPlayerAllInfoResp read it.
    /// </summary>
    public bool isInParty = false;
    /// <summary>
    /// Set to null when this player is removed from the party and rebuilt by an initial-info
    /// message; isPartyFull, GetMemberByID and QueryMemberInfo treat null as having no party.
    /// </summary>
    public List<PlayerTeamMemberInfo> memberlist = new List<PlayerTeamMemberInfo>();
    /// <summary>
    /// Latest appearance reply for each player id, kept in arrival order and replaced in place when
    /// an id repeats.
    /// </summary>
    List<PlayerImageQueryResp> memberOutLookList = new List<PlayerImageQueryResp>();
    /// <summary>
    /// Latest full-info reply for each player id, filled only while isInParty is true.
    /// </summary>
    List<PlayerGetOtherPlayerInfoResp> memberInfoList = new List<PlayerGetOtherPlayerInfoResp>();
    public PlayerTeamInfoResp teaminfo;
    /// <summary>
    /// Only the most recent reply is kept; each new message overwrites it and the getter below
    /// returns it.
    /// </summary>
    public NearbyPlayerTeamInfoResp nearPlayerInfoResp;
    public PlayerScenePositionResp playerScenePositionResp;

    /// <summary>
    /// Each protocol id is bound to one handler; OnDispose must remove exactly the same id/handler
    /// pairs so the delegates match.
    /// </summary>
    protected override void OnInit()
    {
        ProtocolManager.instance.AddProtocolListener(13021, _OnGetMemberInfo);
        ProtocolManager.instance.AddProtocolListener(13024, _OnCreateTeamResp);
        ProtocolManager.instance.AddProtocolListener(13020, _OnGetTeamInfo);
        ProtocolManager.instance.AddProtocolListener(13030, _OnKickMemberResp);
        ProtocolManager.instance.AddProtocolListener(13029, _OnLeaderChangeResp);
        ProtocolManager.instance.AddProtocolListener(13023, _OnRandomJoinResp);
        ProtocolManager.instance.AddProtocolListener(13003, _OnGetMemberImage);
        ProtocolManager.instance.AddProtocolListener(13004, _OnGetOtherPlayerAllInfoResp);
        ProtocolManager.instance.AddProtocolListener(13034, _OnGetNearPlayerListResp);
        ProtocolManager.instance.AddProtocolListener(13035, _OnGetNearPlayerScenePositionResp);
    }

    protected override void OnDispose()
    {
        ProtocolManager.instance.RemoveProtocolListener(13021, _OnGetMemberInfo);
        ProtocolManager.instance.RemoveProtocolListener(13024, _OnCreateTeamResp);
        ProtocolManager.instance.RemoveProtocolListener(13020, _OnGetTeamInfo);
        ProtocolManager.instance.RemoveProtocolListener(13030, _OnKickMemberResp);
        ProtocolManager.instance.RemoveProtocolListener(13029, _OnLeaderChangeResp);
        ProtocolManager.instance.RemoveProtocolListener(13023, _OnRandomJoinResp);
        ProtocolManager.instance.RemoveProtocolListener(13003, _OnGetMemberImage);
        ProtocolManager.instance.RemoveProtocolListener(13004, _OnGetOtherPlayerAllInfoResp);
        ProtocolManager.instance.RemoveProtocolListener(13034, _OnGetNearPlayerListResp);
        ProtocolManager.instance.RemoveProtocolListener(13035, _OnGetNearPlayerScenePositionResp);
    }


    /// <summary>
    /// args[0] is a status code and args[1] the payload, and only status 0 is handled. A way value
    /// outside 1 to 4 changes nothing but still fires the update event.
    /// </summary>
    void _OnGetMemberInfo(params object[] args)
    {
        if (((int)args[0]) == 0)
        {
            PlayerTeamMembersResp info = args[1] as PlayerTeamMembersResp;

            switch (info.way)
            {
                case 1:  //initial info
                    InitTeamMemberList(info);
                    break;
                case 2:  //add new member
                    AddTeamMember(info);
                    break;
                case 3:  //update members
                    UpdateTeamMember(info);
                    break;
                case 4:  //remove member
                    RemoveTeamMember(info);
                    break;
            }
            PartyInfoUpdate();
        }
    }

    /// <summary>
    /// Replaces the list with a new List built from info.members, so later local edits don't alter
    /// the message's own list. It then shows a tip for the member at position 1: the PARTY_BUILD
    /// tip if that is this player, otherwise tip 205 with the member's name. If info is null, the
    /// current list is kept and the tip loop runs over it.
    /// </summary>
    void InitTeamMemberList(PlayerTeamMembersResp info)
    {
        if (info != null)
        {
            this.memberlist = new List<PlayerTeamMemberInfo>(info.members);
        }

        foreach (PlayerTeamMemberInfo member in memberlist)
        {
            if (member.position == 1)
            {
                if (member.id == PlayerManager.me.id)
                {
                    TipsManager.ShowOTTip("PARTY_BUILD");
                }
                else
                {
                    TipsManager.ShowTip(205, member.name);
                }
            }
        }
    }

    /// <summary>
    /// Duplicates are filtered with List.Contains, which uses the element type's Equals rather than
    /// the id match used by UpdateTeamMember and RemoveTeamMember. Each member that is added shows
    /// tip 206 with its name.
    /// </summary>
    void AddTeamMember(PlayerTeamMembersResp info)
    {
        foreach (PlayerTeamMemberInfo member in info.members)
        {
            if (!memberlist.Contains(member))
            {
                memberlist.Add(member);
                TipsManager.ShowTip(206, member.name);
            }
        }
    }

    /// <summary>
    /// Members are matched by id and replaced by the incoming object; ids not already in the list
    /// are ignored, not added.
    /// </summary>
    void UpdateTeamMember(PlayerTeamMembersResp info)
    {
        foreach (PlayerTeamMemberInfo member in info.members)
        {
            int index = memberlist.FindIndex(e => e.id == member.id);
            if (index != -1)
            {
                memberlist[index] = member;
            }
        }
    }

    void RemoveTeamMember(PlayerTeamMembersResp info)
    {
        // The name of the position-1 member is read before any removal, so the tip shown to this
        // player on leaving still has that name even if that member is removed in the same
        // message.
        string removerName = memberlist.Find(e => e.position == 1).name;
        foreach (PlayerTeamMemberInfo member in info.members)
        {
            PlayerTeamMemberInfo removeMember = memberlist.Find(e => e.id == member.id);
            if (removeMember != null)
            {
                memberlist.Remove(removeMember);
                // When the removed member is this player the whole party is torn down; memberlist
                // becomes null, so the remaining members in the same message are skipped.
                if (member.id == PlayerManager.me.id)
                {
                    // Runs while memberlist still holds the other members, before it is set to
                    // null below.
                    UpdateTeamMemberViewInfo();

                    isInParty = false;
                    memberlist = null;
                    teaminfo = null;
                    TipsManager.ShowTip(204, removerName);
                    break;
                }
                else
                {
                    TipsManager.ShowOTTip("PARTY_LEAVE1", member.name);
                }
            }
        }
    }

    /// <summary>
    /// For each remaining member whose avatar view is loaded, sets this player's team_id to 0 and
    /// then asks that view to refresh, so the refresh reads the cleared value.
    /// </summary>
    void UpdateTeamMemberViewInfo()
    {
        foreach (var member in memberlist)
        {
            MapAvatarData avatarData = MapSceneManager.instance.getAvatarData(member.id);
            if (avatarData != null && avatarData.PlayerView)
            {
                PlayerManager.me.team_id = 0;
                avatarData.PlayerView.UpdateViewInfo();
            }
        }
    }

    void _OnCreateTeamResp(params object[] args)
    {
        if (((int)args[0]) == 0)
        {
        }
    }

    /// <summary>
    /// Stores the reply as teaminfo and marks the player as in a party; member rows arrive
    /// separately through the member-list message.
    /// </summary>
    void _OnGetTeamInfo(params object[] args)
    {
        if (((int)args[0]) == 0)
        {
            PlayerTeamInfoResp info = args[1] as PlayerTeamInfoResp;

            this.teaminfo = info;
            this.isInParty = true;
        }
    }

    /// <summary>
    /// Looks the member up by be_kick_id; if none matches, Find gives null and Remove(null) leaves
    /// the list unchanged.
    /// </summary>
    void _OnKickMemberResp(params object[] args)
    {
        if (((int)args[0]) == 0)
        {
            PlayerKickTeamResp resp = args[1] as PlayerKickTeamResp;
            PlayerTeamMemberInfo member = memberlist.Find(e => e.id == resp.be_kick_id);
            memberlist.Remove(member);
            PartyInfoUpdate();
        }
    }

    /// <summary>
    /// Moves the current position-1 row to 2 and sets teamer_id to 1, while teaminfo.team_pos
    /// tracks this player's own role. Example: this player is at 1 and appoints id 7, so team_pos
    /// goes from 1 to 2, the old position-1 row becomes 2 and member 7 becomes 1; team_pos stays 2
    /// because 7 is not this player. If teamer_id is this player, team_pos ends at 1.
    /// </summary>
    void _OnLeaderChangeResp(params object[] args)
    {
        if (((int)args[0]) == 0)
        {
            PlayerAppointTeamerResp resp = args[1] as PlayerAppointTeamerResp;

            if (this.teaminfo.team_pos == 1)
            {
                this.teaminfo.team_pos = 2;
            }

            PlayerTeamMemberInfo leaver = memberlist.Find(e => e.position == 1);

            if (leaver != null)
            {
                leaver.position = 2;
            }

            PlayerTeamMemberInfo leader = memberlist.Find(e => e.id == resp.teamer_id);
            if (leader != null)
            {
                leader.position = 1;
            }
            if (leader != null && leader.id == PlayerManager.me.id)
            {
                this.teaminfo.team_pos = 1;
            }
            PartyInfoUpdate();
        }
        else
        {
            ErrorLogManager.instance.SendErrorLog("Error: Leader Change Resp Fail");
        }

    }

    void _OnRandomJoinResp(params object[] args)
    {
        if (((int)args[0]) == 0)
        {

        }
    }

    /// <summary>
    /// Inserts or replaces the reply by id and sends PLAYER_IMAGE_UPDATE with EventManager itself
    /// as sender, unlike the party events, which use PartyManager.instance.
    /// </summary>
    void _OnGetMemberImage(params object[] args)
    {
        if (((int)args[0]) == 0)
        {
            PlayerImageQueryResp resp = args[1] as PlayerImageQueryResp;
            int index = memberOutLookList.FindIndex(e => e.id == resp.id);
            if (index != -1)
            {
                memberOutLookList[index] = resp;
            }
            else
            {
                memberOutLookList.Add(resp);
            }

            EventManager.instance.DispatchEvent(EventManager.instance, "PLAYER_IMAGE_UPDATE");
        }
    }

    /// <summary>
    /// Replies that arrive while isInParty is false are dropped; otherwise the reply is inserted or
    /// replaced by player_info.id.
    /// </summary>
    void _OnGetOtherPlayerAllInfoResp(params object[] args)
    {
        if (((int)args[0]) == 0 && isInParty)
        {
            PlayerGetOtherPlayerInfoResp resp = args[1] as PlayerGetOtherPlayerInfoResp;
            int index = memberInfoList.FindIndex(e => e.player_info.id == resp.player_info.id);
            if (index != -1)
            {
                memberInfoList[index] = resp;
            }
            else
            {
                memberInfoList.Add(resp);
            }
            EventManager.instance.DispatchEvent(PartyManager.instance, "PARTY_MEMBER_INFO_UPDATE");
        }
    }

    /// <summary>
    /// Unlike the handlers above, no status check is made: args[1] is stored as it is (null if it
    /// is not of this type), and then listeners are notified.
    /// </summary>
    void _OnGetNearPlayerListResp(params object[] args)
    {
        NearbyPlayerTeamInfoResp info = args[1] as NearbyPlayerTeamInfoResp;
        this.nearPlayerInfoResp = info;
        EventManager.instance.DispatchEvent(PartyManager.instance, "PARTY_NEAR_PLAYER_LIST_UPDATE");
    }

    void _OnGetNearPlayerScenePositionResp(params object[] args)
    {
        PlayerScenePositionResp info = args[1] as PlayerScenePositionResp;
        this.playerScenePositionResp = info;
        EventManager.instance.DispatchEvent(PartyManager.instance, "PARTY_NEAR_PLAYER_SENCE_POSITION_UPDATE");

    }

    /// <summary>
    /// Full means three or more members; with no party (a null list) the result is false.
    /// </summary>
    public bool isPartyFull()
    {
        bool ret = false;

        if (this.memberlist != null)
        {
            if (this.memberlist.Count >= 3)
            {
                ret = true;
            }
        }

        return ret;
    }

    public PlayerTeamMemberInfo GetMemberByID(long id)
    {
        if (memberlist == null)
        {
            return null;
        }
        return memberlist.Find(e => e.id == id);
    }

    //strict check
    public bool IsTargetInParty(PlayerVO selectedTarget)
    {
        // Monsters and NPCs are excluded before the id lookup, so they never count as members even
        // if an id matches.
        if (!isInParty) return false;

        if (selectedTarget.type == PlayerData.PlayerType.Monster) return false;

        if (selectedTarget.type == PlayerData.PlayerType.NPC) return false;

        return GetMemberByID(selectedTarget.playerID) != null;
    }

    void PartyInfoUpdate()
    {
        EventManager.instance.DispatchEvent(PartyManager.instance, "PARTY_INFO_UDPATE");
    }

    /// <summary>
    /// Sends one 13004 request per member; the replies come back through
    /// _OnGetOtherPlayerAllInfoResp, which stores them only while isInParty is true.
    /// </summary>
    public void QueryMemberInfo()
    {
        if (this.memberlist != null)
        {
            foreach (PlayerTeamMemberInfo info in memberlist)
            {
                QueryPlayerAllInfo(info.id);
            }
        }
    }


    void QueryPlayerAllInfo(long id)
    {
        PlayerGetOtherPlayerInfoReq req = new PlayerGetOtherPlayerInfoReq();
        req.id = id;
        ProtocolManager.instance.SendMessage(13004, req);
    }

    /// <summary>
    /// Returns the live cached list, so callers see later replacements and share the same list.
    /// </summary>
    public List<PlayerImageQueryResp> GetAllMemberOutLook()
    {
        return memberOutLookList;
    }

    public List<PlayerGetOtherPlayerInfoResp> GetAllMemberInfo()
    {
        return memberInfoList;
    }

    public NearbyPlayerTeamInfoResp GetNearPlayerInfoResp()
    {
        return this.nearPlayerInfoResp;
    }

    public PlayerScenePositionResp GetPlayerScenePositionResp()
    {
        return this.playerScenePositionResp;
    }

}
