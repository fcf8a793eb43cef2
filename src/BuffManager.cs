/// <summary>
/// Buff kinds the views look for by name: the camp war's attacking and defending sides. Their
/// config ids are the buff table's (not in the scripts); the members stand for them.
/// </summary>
public class BuffManager
{
    public enum BUFF_Kind
    {
        Camp_Attack,
        Camp_Defense,
    }
}
