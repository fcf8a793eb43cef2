/// <summary>
/// Holds chapter, nJie and nHard values; clear resets all three to zero.
/// </summary>
public class CurDungeonDataEx
{
    public int nChapter = 0;
    public int nJie = 0;
    public int nHard = 0;

    public void clear()
    {
        nChapter = 0;
        nJie = 0;
        nHard = 0;
    }
}
