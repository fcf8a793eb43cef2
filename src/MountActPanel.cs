/*
 * Panel whose Start calls SetActive(true) on nClone and wires the close button to close this panel
 * through UIManager.
 */
using UnityEngine;

public class MountActPanel : Panel
{
    public ClonePrefab nClone;
    public UIButton nClosebt;

    void Start()
    {
        Pool.GetComponent<UIEventListener>(this.nClosebt).onClick = ClosePanel;
        nClone.SetActive(true);
    }

    void ClosePanel(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel(this);
    }
}
