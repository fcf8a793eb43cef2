using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the slot grids (backpack, gems, rewards, wings, ...): Build makes the slots from the slot
/// template under the grid and hands each to GetSlot; the subclass keeps them and fills them.
/// </summary>
public abstract class CommonStorage : MonoBehaviour
{
    public GameObject slot;
    public UIGrid grid;
    public UIScrollView scrollview;

    private List<GameObject> _slotObjects = new List<GameObject>();

    public void Start()
    {
        if (slot != null)
        {
            slot.SetActive(false);
        }
        _InitStorage();
    }

    protected virtual void _InitStorage()
    {
    }

    protected abstract void GetSlot(GameObject go);

    protected abstract void ClearStorage();

    /// <summary>
    /// Makes count slots (none again when there are already count), in order.
    /// </summary>
    public void Build(int count)
    {
        if (_slotObjects.Count == count)
        {
            return;
        }
        foreach (GameObject go in _slotObjects)
        {
            Destroy(go);
        }
        _slotObjects.Clear();
        ClearStorage();
        GameObject parent = grid != null ? grid.gameObject : gameObject;
        for (int i = 0; i < count; i++)
        {
            GameObject go = NGUITools.AddChild(parent, slot);
            go.name = slot.name + i;
            go.SetActive(true);
            _slotObjects.Add(go);
            GetSlot(go);
        }
        if (grid != null)
        {
            grid.Reposition();
        }
    }

    public void HideAllSlot()
    {
        foreach (GameObject go in _slotObjects)
        {
            go.SetActive(false);
        }
    }
}
