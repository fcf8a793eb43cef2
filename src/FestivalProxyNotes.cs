/// <summary>
/// An empty class that declares no members or notification constants.
/// </summary>
public class FestivalProxyNotes
{
}
