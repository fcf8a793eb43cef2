/// <summary>
/// Guild donation kinds: the GuildDonate config id and GuildDonateList.donate_type (2 is the gold
/// donation, GuildLogView).
/// </summary>
public enum GuildDonateType
{
    COIN = 1,
    STONE = 2,
}
