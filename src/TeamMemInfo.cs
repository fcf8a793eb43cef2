/// <summary>
/// A member's team_pos in the party: 1 is the leader (PartyManager, DungeonTeamInfo).
/// </summary>
public enum TeamMemInfo
{
    LEADER = 1,
}
