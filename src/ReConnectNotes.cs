/// <summary>
/// Empty class; no reconnect notification names are defined in it.
/// </summary>
public class ReConnectNotes
{
}
