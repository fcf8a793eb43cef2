/// <summary>
/// Dungeon constants; DungeonType is the ActiveSceneTime scene type DungeonManager.IsOpenBossHome
/// checks (9 the guild boss, as GuildManager and GuildHallPanel pass it).
/// </summary>
public class DungeonConfig
{
    public enum DungeonType
    {
        DT_GUILD = 9,
    }
}
