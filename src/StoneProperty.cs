using UnityEngine;

/// <summary>
/// 宝石属性
/// </summary>
public class StoneProperty
{
    #region 局部变量
    /// <summary>
    /// This key holds the level as text.
    /// </summary>
    public string key; //等同 lv
    public float value; //属性加成
    #endregion
}
