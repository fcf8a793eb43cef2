/// <summary>
/// Guild member rank codes, from none (0) to Member (4).
/// </summary>
public class GuildConfig
{
    public enum MemberPosition
    {
        none = 0,
        Leader = 1,
        ViceLeader = 2,
        GroupLeader = 3,
        Member = 4
    }
}
