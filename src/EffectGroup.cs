/*
 * Sets the render queue on renderer materials under this object so effects draw in the right order
 * with NGUI panels. RT_COM copies the owning UIPanel's startingRenderQueue, found by checking this
 * object and up to four ancestors; RT_LOW uses 2800 and RT_MAX 3800. Update reapplies whenever a
 * known panel's starting queue differs from the cached value. Start spawns a pooled EffectGroup
 * prefab as a child and skips that object.
 */
using UnityEngine;

public class EffectGroup : MonoBehaviour
{

    public enum RenderType
    {
        RT_COM = 0,   // 默认会在窗口之下
        RT_LOW = 1,
        RT_MAX = 2
    }
    public RenderType nType = 0;
    public UIPanel nPanel;
    /// <summary>
    /// Cached queue, left at 3000 when no UIPanel is found for RT_COM.
    /// </summary>
    private int nQueue = 3000;
    private GameObject mObj;


    // Update is called once per frame
    void Update()
    {
        
        //主要关闭窗口时特效消失
        if (nPanel != null && nQueue != nPanel.startingRenderQueue)
        {
            // For RT_LOW and RT_MAX with a panel assigned, the fixed queue rarely equals the
            // panel's, so this reapplies every frame.
            chagreGroup();
        }
        
    }

    void chagreGroup()
    {
        Transform[] ts = this.gameObject.GetComponentsInChildren<Transform>();
        if (nType == RenderType.RT_COM)
        {
            if (nPanel != null)
            {
                nQueue = nPanel.startingRenderQueue;
            }
            else
            {
                Transform t = this.gameObject.transform;
                // Checks five transforms in all, this object plus up to four parents, stopping at
                // the first UIPanel.
                for (int i = 0; i < 5; i++)
                {
                    if (t != null)
                    {

                        UIPanel p = t.gameObject.GetComponent<UIPanel>();
                        if (p != null)
                        {
                            nPanel = p;
                            nQueue = p.startingRenderQueue;
                            break;
                        }
                        t = t.parent;
                    }
                }

            }

        }
        else if (nType == RenderType.RT_LOW)
        {
            nQueue = 2800;
        }
        else if (nType == RenderType.RT_MAX)
        {
            nQueue = 3800;
           
        }
        _changeMaterial(this.gameObject);
        for (int i = 0; i < ts.Length; i++)
        {
            _changeMaterial(ts[i].gameObject);
        }
       

    }

    void Start()
    {
        mObj = Pool.Get("UI/Prefab/Common/EffectGroup", gameObject.transform);
        chagreGroup();
    }

    void _changeMaterial(GameObject obj) 
    {
        // Only the spawned prefab's own object is skipped; its children are in the list and still
        // change.
        if (mObj == obj)
        {
            return;
        }
        if (obj.renderer != null)
        {
            // Reading renderer.material gives this renderer its own material instance, so other
            // objects sharing the material keep their queue.
            obj.renderer.material.renderQueue = nQueue;
        }

    }
}
