/// <summary>
/// Notifications of the PK mode button (the town mediator shows them on the player info bar).
/// </summary>
public static class PKModeMediator
{
    public const string NOTIFY_REFLESH_ICON = "PKMODE_REFLESH_ICON";
}
