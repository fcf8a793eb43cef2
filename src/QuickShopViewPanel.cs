/*
 * Panel that activates its ClonePrefab reference each time it is enabled.
 */
using UnityEngine;

public class QuickShopViewPanel : Panel {
    public ClonePrefab nClone;
	
    void OnEnable()
    {
        nClone.SetActive(true);
    }
}
