/// <summary>
/// Helper for saving data as XML. LocalDataManager holds one but saves through StateStorage, so
/// no member of it is called.
/// </summary>
public class XmlSaver
{
}
