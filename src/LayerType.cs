/** 地图物品层 **/
public class LayerType{
    /// <summary>
    /// 地图物品层
    /// </summary>
    public const string GROUND_ITEM = "GroundItemLayer"; 
    /// <summary>
    /// 玩家层
    /// </summary>
    public const string PLAYER = "Player";
}
