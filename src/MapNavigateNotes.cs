/// <summary>
/// 面板通知
/// </summary>
public class MapNavigateNotes
{
    /// <summary>
    /// 显示地图界面通知
    /// </summary>
    public const string MAPNANI_SHOW_PANEL= "MAPNANI_SHOW_PANEL";
}
