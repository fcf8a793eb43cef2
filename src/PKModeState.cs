/// <summary>
/// Whether a PK mode is open to the player (PlayerModes.state: 0 not open, 1 open).
/// </summary>
public static class PKModeState
{
    public const int Open = 1;
}
