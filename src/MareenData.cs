/// <summary>
/// Queued banner entry with its text, blessing flag and player id.
/// </summary>
public class MareenData
{
    public string msg;

    public bool isBlessing;

    public long playerId;
}
