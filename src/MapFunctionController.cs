/*
 * Swaps the function UI for each scene. UpdateFunction destroys any previously spawned UI and
 * shows the normal set, then hides the normal set and stops for scene type 11. For other scenes,
 * when the scene config names a prefab other than "null", the prefab is spawned from Pool under
 * this object and replaces the normal set.
 */
using UnityEngine;
using Config;

public class MapFunctionController : MonoBehaviour
{
    public GameObject NormalMapFunction;
    public GameObject DungeonMapFunction;
    public GameObject OtherMapFunction;
    GameObject curFunction = null;
    #region
    void Start()
    {

    }

    /// <summary>
    /// 场景 功能 显示控制
    /// </summary>
    /// <param name="mapinfo"></param>
    public void UpdateFunction(SceneTemplate mapinfo)
    {
        if (curFunction != null)
        {
            Destroy(curFunction);
            curFunction = null;
        }

        NormalMapFunction.SetActive(true);

        if (mapinfo.sceneType == 11)
        {
            NormalMapFunction.SetActive(false);
            return;
        }
        CfgSceneFunc funcUI;
        funcUI = ManagerTemplate<MapSceneManager>.instance.getSceneFuncCfg(mapinfo.sceneType);
        if (funcUI.functionUI != "null")
        {
            // If Pool returns null, the normal set stays visible.
            GameObject go = Pool.Get(funcUI.functionUI, gameObject.transform);
            if (go != null)
            {
                curFunction = go;
                NormalMapFunction.SetActive(false);
            }
        }
    }
    #endregion

}
