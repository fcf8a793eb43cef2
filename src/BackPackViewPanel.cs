/*
 * Panel that turns its backpack clone on every time it is enabled.
 */
using UnityEngine;

public class BackPackViewPanel : Panel
{
    public ClonePrefab nBackPackClone;
    void OnEnable()
    {
        nBackPackClone.SetActive(true);
    }
}
