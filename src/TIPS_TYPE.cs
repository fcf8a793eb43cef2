/// <summary>
/// Where an item tip was opened from; the backpack's tip (TT_BACKNORAML) also shows the worn
/// weapon's luck.
/// </summary>
public enum TIPS_TYPE
{
    TT_NONE,
    TT_BACKNORAML,
}
