/*
 * Shared string names for the party code. Some are sent as notification names that PartyMediator
 * receives, and some are sent as the type of a PartyCommand.NAME notification. Several values also
 * appear as literal event names given to EventManager.
 */
using UnityEngine;

public class PartyNotes
{
    public const string PARTY_SHOW_PANEL = "PARTY_SHOW_PANEL";
    public const string PARTY_SHOW_NEAR_PLAYER_PANEL = "PARTY_SHOW_NEAR_PLAYER_PANEL";
    /// <summary>
    /// Keep the spelling here and in PARTY_INFO_UDPATE exactly as it is: PartyProxy subscribes with
    /// the literal string, which must match character for character.
    /// </summary>
    public const string PARTY_UDPATE_PANLE = "PARTY_UDPATE_PANLE";


    /// <summary>
    /// Action names such as this one are passed as the type of a PartyCommand.NAME notification
    /// rather than sent as names.
    /// </summary>
    public const string PARTY_CREATE_PARTY = "PARTY_CREATE_PARTY";

    public const string PARTY_INVITE_TARGET = "PARTY_INVITE_TARGET";
    public const string PARTY_GET_INVITE_REQ = "PARTY_GET_INVITE_REQ";
    public const string PARTY_REPLY_INVITE = "PARTY_REPLY_INVITE";

    public const string PARTY_APPLY_TEAM = "PARTY_APPLY_TEAM";
    public const string PARTY_GET_APPLY_REQ = "PARTY_GET_APPLY_REQ";
    public const string PARTY_REPLY_APPLY_TEAM = "PARTY_REPLY_APPLY_TEAM";

    public const string PARTY_QUIT_PARTY = "PARTY_QUIT_PARTY";
    public const string PARTY_KICK_MEMBER = "PARTY_KICK_MEMBER";
    public const string PARTY_ASSIGN_LEADER = "PARTY_ASSIGN_LEADER";
    public const string PARTY_RANDOM_JOIN = "PARTY_RANDOM_JOIN";

    /// <summary>
    /// Sent as notification names that PartyMediator handles; the member note carries the selected
    /// PlayerTeamMemberInfo as its body.
    /// </summary>
    public const string PARTY_SELECT_MEMBER = "PARTY_SELECT_MEMBER";
    public const string PARTY_SELECT_SELF = "PARTY_SELECT_SELF";

    public const string PARTY_REF_PANEL_INFO = "PARTY_REF_PANEL_INFO";
    public const string PARTY_INFO_UDPATE = "PARTY_INFO_UDPATE";
    /// <summary>
    /// PartyMediator also passes these update names to EventManager as literal strings, so a rename
    /// here must be repeated there.
    /// </summary>
    public const string PARTY_CLEAR_PARTY_OUTLOOK = "PARTY_CLEAR_PARTY_OUTLOOK";
    public const string PARTY_MEMBER_INFO_UPDATE = "PARTY_MEMBER_INFO_UPDATE";

    public const string PARTY_NEAR_PLAYER_LIST = "PARTY_NEAR_PLAYER_LIST";
    public const string PARTY_NEAR_PLAYER_SENCE_POSITION = "PARTY_NEAR_PLAYER_SENCE_POSITION";

    public const string PARTY_NEAR_PLAYER_LIST_UPDATE = "PARTY_NEAR_PLAYER_LIST_UPDATE";
	public const string PARTY_NEAR_PLAYER_SENCE_POSITION_UPDATE = "PARTY_NEAR_PLAYER_SENCE_POSITION_UPDATE";
}
