/// <summary>
/// The player's state in the cross-server battle, as its view shows it.
/// </summary>
public enum CrossBattleState
{
    None,
    ColdTime,
    Waiting,
    CanEnter,
    HasEntered,
}
