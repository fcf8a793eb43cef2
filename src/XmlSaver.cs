/// <summary>
/// Saver of the local account data as XML; the local data is kept through StateStorage.
/// </summary>
public class XmlSaver
{
}
