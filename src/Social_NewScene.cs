/*
 * Scene subclass adding only the birthPos Transform field and no behaviour.
 */
using UnityEngine;
using ResData;
using XMLParser;
using Config;

public class Social_NewScene : Scene
{
    #region 属性
    public Transform birthPos; //主角出生点
    #endregion
}
